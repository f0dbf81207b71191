// Stand-ins for the ad SDKs (Upsight, AppLovin, Heyzap, PlayHaven), not rebuilt: no network;
// each call prints one line naming the call and its arguments.
using System.Collections.Generic;
using UnityEngine;

public static class Upsight
{
    public static void init(string appToken, string appSecret, string extra)
    {
        Debug.Log("Upsight.init " + appToken + " " + appSecret);
    }

    public static void requestAppOpen()
    {
        Debug.Log("Upsight.requestAppOpen");
    }

    public static void sendContentRequest(string placement, bool showOverlay, bool animate, object options)
    {
        Debug.Log("Upsight.sendContentRequest " + placement);
    }
}

public static class AppLovin
{
    public static void InitializeSdk()
    {
        Debug.Log("AppLovin.InitializeSdk");
    }

    public static void LoadRewardedInterstitial()
    {
        Debug.Log("AppLovin.LoadRewardedInterstitial");
    }

    public static void ShowRewardedInterstitial()
    {
        Debug.Log("AppLovin.ShowRewardedInterstitial");
    }
}

public static class HeyzapAds
{
    public const int FLAG_NO_OPTIONS = 0;

    public static void start(string publisherId, int options)
    {
        Debug.Log("HeyzapAds.start " + publisherId + " " + options);
    }
}

/// <summary>Keeps per tag whether a video is loaded: fetch loads one, show plays and unloads it.</summary>
public static class HZVideoAd
{
    static readonly HashSet<string> loaded = new HashSet<string>();

    public static void fetch(string tag)
    {
        Debug.Log("HZVideoAd.fetch " + tag);
        loaded.Add(tag);
    }

    public static bool isAvailable(string tag)
    {
        Debug.Log("HZVideoAd.isAvailable " + tag + " " + loaded.Contains(tag));
        return loaded.Contains(tag);
    }

    public static void show(string tag)
    {
        Debug.Log("HZVideoAd.show " + tag + (loaded.Remove(tag) ? "" : " (none loaded)"));
    }
}

public static class HZIncentivizedAd
{
    public static void fetch(string tag)
    {
        Debug.Log("HZIncentivizedAd.fetch " + tag);
    }
}

/// <summary>PlayHaven's content requester, on the menu's FreeGameObject and MoreGameObject.</summary>
public class PlayHavenContentRequester : MonoBehaviour
{
    void RequestPlayHavenContent()
    {
        Debug.Log("PlayHavenContentRequester.RequestPlayHavenContent " + gameObject);
    }
}
