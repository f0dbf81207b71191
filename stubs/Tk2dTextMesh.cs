// Stand-in for 2D Toolkit's text mesh (tk2dTextMesh), not rebuilt: a component holding its text.
using UnityEngine;

public class tk2dTextMesh : MonoBehaviour
{
    public string text;
}
