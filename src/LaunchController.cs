/*
 * Runs once at launch to start the ad SDKs and to copy inspector values into PlayerPrefs, where
 * other scripts read them. These are the item costs read by UseItem, AdFrequency for
 * LoadNextLevel, a launch counter checked by AdInitializations, and the gold balance. When the app
 * resumes, it requests an Upsight app-open event, reinitialises AppLovin and refetches the Heyzap
 * video.
 */
using UnityEngine;

public class LaunchController : MonoBehaviour
{

    public int AdFrequency = 6;
    public int StartingGold;
    public int Special1Cost;
    public int Special2Cost;
    public int Special3Cost;
    public int Special4Cost;
    public int Special5Cost;
    public string androidAppToken;
    public string androidAppSecret;
    public string iosAppToken;
    public string iosAppSecret;
    public string VDroidId;
    public string VAppleId;
    public bool dravirel;
    public bool belvotix;
    private string HeyzapID;
    private string ApplovinID;

    // Use this for initialization
    void Start()
    {
        // The flags pick the Heyzap ID: dravirel wins if both are set, and HeyzapID stays null if
        // neither is.
        if (dravirel)
            {
            HeyzapID = "YOUR_HEYZAP_PUBLISHER_ID_1";
            }
        else if (belvotix)
            {
            HeyzapID = "YOUR_HEYZAP_PUBLISHER_ID_2";
            }

        Upsight.init(androidAppToken, androidAppSecret, null);
        Upsight.requestAppOpen();


        AppLovin.InitializeSdk();
        AppLovin.LoadRewardedInterstitial();
        HeyzapAds.start(HeyzapID, HeyzapAds.FLAG_NO_OPTIONS);
        HZVideoAd.fetch("default"); 
        HZIncentivizedAd.fetch("default");
        


        PlayerPrefs.SetInt("Special1Cost", Special1Cost);
        PlayerPrefs.SetInt("Special2Cost", Special2Cost);
        PlayerPrefs.SetInt("Special3Cost", Special3Cost);
        PlayerPrefs.SetInt("Special4Cost", Special4Cost);
        PlayerPrefs.SetInt("Special5Cost", Special5Cost);
        PlayerPrefs.SetInt("AdFrequency", AdFrequency);
        PlayerPrefs.SetString("VDroidId", VDroidId);
        PlayerPrefs.SetString("VAppleId", VAppleId);
        PlayerPrefs.SetInt("NumberOfTimesPlayed", PlayerPrefs.GetInt("NumberOfTimesPlayed") + 1);
        // Seeds gold with StartingGold only when no Gold key exists yet; an existing balance is
        // written back unchanged.
        PlayerPrefs.SetInt("Gold", PlayerPrefs.GetInt("Gold", StartingGold));
        PlayerPrefs.Save();
    }

    // Update is called once per frame
    void Update()
    {
    }
    
      void OnApplicationPause (bool pauseStatus)
    {
        if (!pauseStatus)
        {
            Upsight.requestAppOpen();
        }
        AppLovin.InitializeSdk();
        HZVideoAd.fetch("default");
    }
}
