// Stand-in for the match-3 board framework, not rebuilt: the game manager, the panel under the
// pointer, and the five powers on the piece manager, each printing which power ran on which panel.
using System.Collections;
using UnityEngine;

public static class JMFUtils
{
    /// <summary>The scene's GameManager.</summary>
    public static GameManager gm => GameObject.Find("GameManager").GetComponent<GameManager>();
}

public class GameManager : MonoBehaviour
{
    public bool isGameOver;
    public GameObject pieceManager => GameObject.Find("PieceManager");
}

public static class JMFRelay
{
    /// <summary>The board panel under the pointer; set by the example's drag.</summary>
    public static Board hoverOverPanel;
}

/// <summary>A board panel.</summary>
public class Board : MonoBehaviour
{
}

public class SpecialSix : MonoBehaviour
{
    public void doPower6Match(Board panel)
    {
        Debug.Log("SpecialSix.doPower6Match " + panel.gameObject);
    }
}

public class SpecialFive : MonoBehaviour
{
    public IEnumerator doPower5Match(Board panel, float delay)
    {
        Debug.Log("SpecialFive.doPower5Match " + panel.gameObject + " after " + delay + "s");
        yield break;
    }
}

public class HorizontalPiece : MonoBehaviour
{
    public void doPowerHorizontal(Board panel)
    {
        Debug.Log("HorizontalPiece.doPowerHorizontal " + panel.gameObject);
    }
}

public class VerticalPiece : MonoBehaviour
{
    public void doPowerVertical(Board panel)
    {
        Debug.Log("VerticalPiece.doPowerVertical " + panel.gameObject);
    }
}

public class BombPiece : MonoBehaviour
{
    public void doPowerTMatch(Board panel)
    {
        Debug.Log("BombPiece.doPowerTMatch " + panel.gameObject);
    }
}
