/*
 * Destroys this button's parent object 0.2 seconds after the button is clicked.
 */
using UnityEngine;


public class CloseButton : MonoBehaviour {

    private GameObject parentGameObject;
	
	// Use this for initialization
	void Start () {
        parentGameObject = transform.parent.gameObject;
	}
	
	void OnClick()
    {
        Destroy(parentGameObject, 0.2f);
	}
}
