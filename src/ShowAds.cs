/*
 * An ad button whose role comes from substrings of its object name. FreeGames and MoreGames send
 * Upsight content requests for their placements. GameTrailers plays a Heyzap video or, when none
 * is ready, an AppLovin rewarded interstitial.
 */
using UnityEngine;

public class ShowAds : MonoBehaviour
{


    private bool FreeGamesButton;
    private bool MoreGamesButton;
    private bool VideoTrailerButton;
    private bool videoAvailable;
    string SpecialName;


    // Use this for initialization
    void Start()
    {
        SpecialName = gameObject.transform.name;

        FreeGamesButton = SpecialName.Contains("FreeGames");
        VideoTrailerButton = SpecialName.Contains("GameTrailers");
        MoreGamesButton = SpecialName.Contains("MoreGames");
    }

    void OnClick()
    {
		if (FreeGamesButton)
		{
			Upsight.sendContentRequest("free_games_placement", true, true, null);
        }
		if (MoreGamesButton)
		{
			Upsight.sendContentRequest("more_games_placement", true, true, null);
        }
		if (VideoTrailerButton)
		{
           if (HZVideoAd.isAvailable("default"))
            {
                HZVideoAd.show("default");
                // Fetching after show preloads the next video for later clicks.
                HZVideoAd.fetch("default");
            }
            else
            {
                AppLovin.ShowRewardedInterstitial();
            }
        }
    }
}
