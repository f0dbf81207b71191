using UnityEngine;

public class LevelName : MonoBehaviour {

    string ThisLevelName;
    string ThisObjectName;
    GameObject ThisObject;

	// Use this for initialization
	void Start () {

        //Find Current Level Name
        ThisLevelName = Application.loadedLevelName;

        //Find Current Object Name
        ThisObjectName = gameObject.transform.name;

        //Find the game object that has the same name as this object.
        ThisObject = GameObject.Find(ThisObjectName);

        // Shows the loaded scene name on this object's text mesh.
        ThisObject.GetComponent<tk2dTextMesh>().text = ThisLevelName;
		
	}
}
