using UnityEngine;

/// <summary>
/// Reads the ad network ids from saved preferences, requests cross-promotion content once the
/// launch count reaches a threshold, and quits on the back key.
/// </summary>
public class AdInitializations : MonoBehaviour
{
	private string ChartDroidId;
    private string ChartDroidSignature;
    private string ChartAppleId;
    private string ChartAppleSignature;
	private string VungleDroidId;
    private string VungleAppleId;
    private string TapDroidAppId;
    private string TapDroidAppSecret;
    private string TapDroidCurrency;
    private string TapAppleAppId;
    private string TapAppleAppSecret;
    private string TapAppleCurrency;
	
	public bool ShowInterstitial;
	public bool ShowMoreGames;
	public bool ShowVideo;
	
	public int NumGameLaunchesBeforeAdsShown;
	
	// Use this for initialization
	void Start () {
        // Each id keeps its field value when no saved preference of that name exists.
        ChartDroidId = PlayerPrefs.GetString("ChartDroidId", ChartDroidId);
        ChartDroidSignature = PlayerPrefs.GetString("ChartDroidSignature", ChartDroidSignature);
        ChartAppleId = PlayerPrefs.GetString("ChartAppleId", ChartAppleId);
        ChartAppleSignature = PlayerPrefs.GetString("ChartAppleSignature", ChartAppleSignature);
        VungleDroidId = PlayerPrefs.GetString("VungleDroidId", VungleDroidId);
        VungleAppleId = PlayerPrefs.GetString("VungleAppleId", VungleAppleId);
        TapDroidAppId = PlayerPrefs.GetString("TapDroidAppId", TapDroidAppId);
        TapDroidAppSecret = PlayerPrefs.GetString("TapDroidAppSecret", TapDroidAppSecret);
        TapDroidCurrency = PlayerPrefs.GetString("TapDroidCurrency", TapDroidCurrency);
        TapAppleAppId = PlayerPrefs.GetString("TapAppleAppId", TapAppleAppId);
        TapAppleAppSecret = PlayerPrefs.GetString("TapAppleAppSecret", TapAppleAppSecret);
        TapAppleCurrency = PlayerPrefs.GetString("TapAppleCurrency", TapAppleCurrency);
		
		//Let's check how many times the game has played so we can determine if it's time to “cross promote”.
		if(PlayerPrefs.GetInt("NumberOfTimesPlayed") >= NumGameLaunchesBeforeAdsShown)
		{
			//Is the game interstitial is enabled?
			if(ShowInterstitial == true)
			{
				// GameObject.Find returns null when no object has this name, and the SendMessage
				// call then throws.
				GameObject FreeAdSceneObject = GameObject.Find("FreeGameObject");
				// SendMessage only reaches components on this object that define a method named
				// "RequestPlayHavenContent".
				FreeAdSceneObject.SendMessage("RequestPlayHavenContent");				
			}
			
			//Is the game more games enabled?
			if(ShowMoreGames == true)
			{
				GameObject MoreAdSceneObject = GameObject.Find("MoreGameObject");
				MoreAdSceneObject.SendMessage("RequestPlayHavenContent");
			}
			if(ShowVideo == true)
			{
			}
		}
    }
	
	// Update is called once per frame
	void Update () {
		//Quit the game if the user clicks the Android Specific Quit Button.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.Quit();
        }
	}
}
