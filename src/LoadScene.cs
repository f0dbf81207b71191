/*
 * Loads the scene named by LevelToLoad on click, defaulting to this object's own name.
 */
using UnityEngine;

public class LoadScene : MonoBehaviour
{
	public string LevelToLoad;

	// Use this for initialization
	void Start ()
    {
		if(string.IsNullOrEmpty(LevelToLoad))
		{
			LevelToLoad = gameObject.transform.name;
		}
	}
	
	void OnClick ()
    {
		Application.LoadLevel(LevelToLoad);
	}
}
