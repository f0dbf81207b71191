/*
 * Sets up a level-select button from PlayerPrefs keys built from the level name, such as
 * Level3Unlocked or Level3Star1. A locked level shows its lock sprite, an unlocked one shows the
 * stars it has earned, and a click loads the level only when it is unlocked. On a first run with
 * no CurrentLevel stored, Level1 becomes the current level and is unlocked.
 */
using UnityEngine;

public class LevelButton : MonoBehaviour {
	
	public string LevelToLoad;
	private bool levelPassed;
	private bool levelUnlocked;
	private bool friendOnLevel;
	private bool star1;
	private bool star2;
	private bool star3;

    private int levelScore;
    private string currentLevel;
	
	private GameObject Star1Obj;
	private GameObject Star2Obj;
	private GameObject Star3Obj;
	private GameObject LockObj;
	
	private Transform Star1Tra;
	private Transform Star2Tra;
	private Transform Star3Tra;
	private Transform LockTra;
	
	public AudioClip failSound;


	// Use this for initialization
	void Start () {
		
		// Without an inspector value the object's name is used as the level name. The lock and
		// star children are then found under that name, so the object must be named after its
		// scene.
		if(string.IsNullOrEmpty(LevelToLoad))
		{
			LevelToLoad = gameObject.transform.name;
		}
		
		LockObj = GameObject.Find(LevelToLoad + "/ButtonBG/Lock");
		Star1Obj = GameObject.Find(LevelToLoad + "/ButtonBG/Star1");
		Star2Obj = GameObject.Find(LevelToLoad + "/ButtonBG/Star2");
		Star3Obj = GameObject.Find(LevelToLoad + "/ButtonBG/Star3");

        currentLevel = PlayerPrefs.GetString("CurrentLevel");
        if (string.IsNullOrEmpty(currentLevel))
        {
            PlayerPrefs.SetString("CurrentLevel", "Level1");
            currentLevel = PlayerPrefs.GetString("CurrentLevel");
            PlayerPrefs.SetInt("Level1Unlocked", 1);
        }
		

		// Any value other than 1, including the 0 returned for a missing key, counts as false.
		levelUnlocked = PlayerPrefs.GetInt(LevelToLoad + "Unlocked") == 1;
		levelPassed = PlayerPrefs.GetInt(LevelToLoad + "Passed") == 1;
		PlayerPrefs.Save();
		star1 = PlayerPrefs.GetInt(LevelToLoad + "Star1") == 1;
		star2 = PlayerPrefs.GetInt(LevelToLoad + "Star2") == 1;
		star3 = PlayerPrefs.GetInt(LevelToLoad + "Star3") == 1;
		
		//Lock Status
		if(levelUnlocked == false)
		{
			LockObj.renderer.enabled = true;
		}
		
		if(levelUnlocked == true)
		{
			//Stars
			if(star1)
			{
				Star1Obj.renderer.enabled = true;
			}
			if(star2)
			{
				Star2Obj.renderer.enabled = true;
			}
			if(star3)
			{
				Star3Obj.renderer.enabled = true;
			}
		}
		
		if(currentLevel == LevelToLoad)
		{
           
		}

        
	}
	
	void OnClick(){
		
			if(levelUnlocked)
			{
				Application.LoadLevel(LevelToLoad);
			}
  
        
	}
}
