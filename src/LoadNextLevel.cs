/*
 * On start, reads the next level name and a scene counter from PlayerPrefs and shows a video ad on
 * some scenes. A click loads that level.
 */
using UnityEngine;

public class LoadNextLevel : MonoBehaviour {
	
	string nextLevel;
    int nextScene;
    int AdFrequency;

    // Use this for initialization
	void Start () {
        nextScene = PlayerPrefs.GetInt("NextScene");
        nextLevel = PlayerPrefs.GetString("NextLevel");
        AdFrequency = PlayerPrefs.GetInt("AdFrequency");
        Upsight.requestAppOpen();
        if (nextScene % AdFrequency == 0)
            {
            }
        // With AdFrequency 6, an ad plays when NextScene is 2, 8, 14 and so on. Heyzap is tried
        // first, then AppLovin.
        if (nextScene % AdFrequency == 2)
            {
                
                if (HZVideoAd.isAvailable("default"))
                {
                    HZVideoAd.show("default");
                }
                else
                {
                    AppLovin.ShowRewardedInterstitial();
                }
            }
			
				
	}

    void OnClick()
    {
        Application.LoadLevel(nextLevel);
    }



}
