/*
 * A reward button whose behaviour comes from substrings of its object name. A name containing
 * Vungle plays a video ad and pays GoldReward once, and one containing Upsight requests Upsight
 * content. Gold is kept in PlayerPrefs under Gold, shared with the other scripts, and the
 * on-screen total under Ad-Init/CurrentGold/GoldTxt is written directly.
 */
using UnityEngine;

public class EarnGold : MonoBehaviour
{
    bool isVisible = true;
    GameObject buttonIcon;
    GameObject buttonParent;
    string SpecialName;
    bool BuyGoldButton;
    bool VungleButton;
    bool UpsightButton;
    int currentGold;
    public int GoldReward;
    

    // Use this for initialization
    void Start()
    {
        SpecialName = gameObject.transform.name;
        buttonParent = GameObject.Find(SpecialName);
        buttonIcon = GameObject.Find(SpecialName + "/ButtonGraphic");
        currentGold = PlayerPrefs.GetInt("Gold");
        // The flags are not exclusive: a name holding several substrings runs each matching branch
        // in OnClick.
        VungleButton = SpecialName.Contains("Vungle");
        BuyGoldButton = SpecialName.Contains("BuyGold");
        UpsightButton = SpecialName.Contains("Upsight");
    }

    void OnClick()
    {
        if (VungleButton)
        {
            if (HZVideoAd.isAvailable("default"))
            {
                HZVideoAd.show("default");
                // Fetching right after show queues the next video for a later request.
                HZVideoAd.fetch("default");
            }
            else
            {
                // AppLovin is used when Heyzap has no video ready.
                AppLovin.ShowRewardedInterstitial();
            }
            // The reward is added when the video starts, not when it finishes; the button pays only
            // once and is removed after one second.
            currentGold = PlayerPrefs.GetInt("Gold");
            currentGold = GoldReward + currentGold;
            PlayerPrefs.SetInt("Gold", currentGold);
            PlayerPrefs.Save();
            VungleButton = false;
            Destroy(buttonParent, 1f);
            GameObject.Find("Ad-Init/CurrentGold/GoldTxt").GetComponent<tk2dTextMesh>().text = (currentGold).ToString();
        }
        if(BuyGoldButton)
        {
        }
        if (UpsightButton)
        {
			Upsight.sendContentRequest("free_games_button", true, true, null);
        }
    }
}
