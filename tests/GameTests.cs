/*
 * Exercises the game's scripts through Program.Load and Program.Command, then checks three things:
 * console output, which also holds every Debug.Log line, PlayerPrefs values, and the text and
 * visibility of scene objects. The constructor resets the preferences and the quit flag and points
 * the console at a fresh writer, which Lines reads and ClearLines empties so later checks see only
 * what came after. Scenes are cleared only by Load; the Heyzap test builds its objects directly
 * instead. Other static state, such as HZVideoAd's loaded videos, carries over between tests, so a
 * test that depends on it sets it first.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test builds the example's scenes, sends the engine's messages as the example does and
/// reads what the game's scripts computed. The engine's state is static: tests run one at a time.
/// </summary>
public class GameTests
{
    /// <summary>
    /// Collects everything written to the console during one test.
    /// </summary>
    readonly StringWriter output = new StringWriter();

    public GameTests()
    {
        // Replacing the dictionary also means PlayerPrefs.txt is not read again, since the file is
        // only loaded while the dictionary is null.
        PlayerPrefs.DeleteAll();
        Application.quitting = false;
        // xUnit makes a new instance per test, so each test's output starts empty.
        Console.SetOut(output);
    }

    string Lines => output.ToString();

    /// <summary>
    /// Reads the text mesh on the object at a path as Program builds it, e.g.
    /// Special1/InventoryTxt.
    /// </summary>
    static string Text(string path) => GameObject.Find(path).GetComponent<tk2dTextMesh>().text;

    static bool Shown(string path) => GameObject.Find(path).renderer.enabled;

    /// <summary>
    /// Empties the captured output, so checks after it see only lines written later.
    /// </summary>
    void ClearLines() => output.GetStringBuilder().Clear();

    [Fact]
    public void Startup_StartsAdsSavesSettingsCountsLaunchAndGivesStartingGoldToNewPlayerOnly()
    {
        // With no preferences, loading the menu is expected to start the ad networks, copy the
        // controller's Build values into preferences, count the first launch and give the starting
        // gold of 10.
        Program.Load("Menu");
        Assert.Contains("Upsight.init sample-android-token sample-android-secret", Lines);
        Assert.Contains("AppLovin.LoadRewardedInterstitial", Lines);
        Assert.Contains("HeyzapAds.start YOUR_HEYZAP_PUBLISHER_ID_1", Lines);
        Assert.Contains("HZIncentivizedAd.fetch default", Lines);
        Assert.Equal(15, PlayerPrefs.GetInt("Special3Cost"));
        Assert.Equal(6, PlayerPrefs.GetInt("AdFrequency"));
        Assert.Equal("sample-vungle-ios", PlayerPrefs.GetString("VAppleId"));
        Assert.Equal(1, PlayerPrefs.GetInt("NumberOfTimesPlayed"));
        Assert.Equal("10", Text("Ad-Init/CurrentGold/GoldTxt"));

        // A saved Gold of 0 marks a returning player, so the second launch counts 2 and shows 0
        // rather than another 10.
        PlayerPrefs.SetInt("Gold", 0);
        Program.Load("Menu");
        Assert.Equal(2, PlayerPrefs.GetInt("NumberOfTimesPlayed"));
        Assert.Equal("0", Text("Ad-Init/CurrentGold/GoldTxt"));
    }

    [Fact]
    public void Startup_HeyzapPublisherIdFollowsTheFlags()
    {
        // The controller is built alone, outside Program.Build, so only belvotix is set and
        // dravirel is not set here.
        var launch = new GameObject("LaunchController").AddComponent<LaunchController>();
        launch.belvotix = true;
        launch.gameObject.SendMessage("Start");
        Assert.Contains("HeyzapAds.start YOUR_HEYZAP_PUBLISHER_ID_2", Lines);

        ClearLines();
        // With neither flag set, the expected line has an empty publisher id between the two
        // spaces and options 0.
        new GameObject("LaunchController").AddComponent<LaunchController>().gameObject.SendMessage("Start");
        Assert.Contains("HeyzapAds.start  0", Lines);
    }

    [Fact]
    public void Resume_ReportsAppOpenOnResumeOnly()
    {
        Program.Load("Menu");
        ClearLines();
        // Pause and resume each run a frame after OnApplicationPause; the app-open report is
        // expected only for resume, while pausing fetches a video.
        Program.Command("pause");
        Assert.DoesNotContain("Upsight.requestAppOpen", Lines);
        Assert.Contains("HZVideoAd.fetch default", Lines);
        Program.Command("resume");
        Assert.Contains("Upsight.requestAppOpen", Lines);
    }

    [Fact]
    public void CrossPromotion_RequestedFromTheThresholdOn()
    {
        Program.Load("Menu");
        // The first load counts launch 1, below the NumGameLaunchesBeforeAdsShown of 2 that Build
        // sets; the second reaches 2 and should request content for both requesters.
        Assert.DoesNotContain("RequestPlayHavenContent", Lines);
        Program.Load("Menu");
        Assert.Contains("RequestPlayHavenContent FreeGameObject", Lines);
        Assert.Contains("RequestPlayHavenContent MoreGameObject", Lines);
    }

    [Fact]
    public void BackKey_Quits()
    {
        Program.Load("Menu");
        // A click is a command too, so this shows that a frame without the key does not quit; key
        // Escape holds the key for one Update.
        Program.Command("click Ad-Init/CurrentGold");
        Assert.False(Application.quitting);
        Program.Command("key Escape");
        Assert.True(Application.quitting);
    }

    [Fact]
    public void GoldCounter_ShowsSavedGoldAndOpensBuyGoldOnClick()
    {
        PlayerPrefs.SetInt("Gold", 42);
        Program.Load("Menu");
        Assert.Equal("42", Text("Ad-Init/CurrentGold/GoldTxt"));
        // The gold changes after the load, so the expected 50 shows the counter reads the saved
        // gold again on click.
        PlayerPrefs.SetInt("Gold", 50);
        Program.Command("click Ad-Init/CurrentGold");
        Assert.NotNull(GameObject.Find("BuyGoldScreen(Clone)"));
        Assert.Equal("50", Text("Ad-Init/CurrentGold/GoldTxt"));
    }

    [Fact]
    public void EarnGold_VunglePaysOnceAndUpsightSendsItsPlacement()
    {
        Program.Load("Menu");
        Program.Command("click VungleButton");
        Assert.Contains("HZVideoAd.show default", Lines);
        // 10 starting gold plus the button's GoldReward of 25 gives 35, and the button is expected
        // to remove itself so it pays once.
        Assert.Equal(35, PlayerPrefs.GetInt("Gold"));
        Assert.Equal("35", Text("Ad-Init/CurrentGold/GoldTxt"));
        Assert.Null(GameObject.Find("VungleButton"));

        Program.Command("click UpsightButton");
        Assert.Contains("Upsight.sendContentRequest free_games_button", Lines);
    }

    [Fact]
    public void ShowAds_EachButtonSendsItsRequest()
    {
        Program.Load("Menu");
        Program.Command("click FreeGames");
        Assert.Contains("Upsight.sendContentRequest free_games_placement", Lines);
        Program.Command("click MoreGames");
        Assert.Contains("Upsight.sendContentRequest more_games_placement", Lines);
        ClearLines();
        Program.Command("click GameTrailers");
        Assert.Contains("HZVideoAd.show default", Lines);
        // The trailers button plays a Heyzap video only, so no Upsight request should follow the
        // cleared output.
        Assert.DoesNotContain("Upsight.sendContentRequest", Lines);
    }

    [Fact]
    public void Videos_FallBackToAppLovinWhenHeyzapHasNone()
    {
        Program.Load("Menu");
        // HZVideoAd keeps its loaded tags across tests; showing default here empties it, so
        // isAvailable is false and AppLovin must be used. It is emptied again before each later
        // case.
        HZVideoAd.show("default");
        ClearLines();
        Program.Command("click GameTrailers");
        Assert.Contains("AppLovin.ShowRewardedInterstitial", Lines);
        Assert.DoesNotContain("HZVideoAd.show", Lines);

        HZVideoAd.show("default");
        ClearLines();
        Program.Command("click VungleButton");
        Assert.Contains("AppLovin.ShowRewardedInterstitial", Lines);
        // The reward is still 10 plus 25 when AppLovin plays the video.
        Assert.Equal(35, PlayerPrefs.GetInt("Gold"));

        // NextScene 2 with the AdFrequency of 6 saved by the menu load gives 2 % 6 = 2, the case
        // that plays a video between levels.
        PlayerPrefs.SetInt("NextScene", 2);
        HZVideoAd.show("default");
        ClearLines();
        Program.Load("LevelComplete");
        Assert.Contains("AppLovin.ShowRewardedInterstitial", Lines);
    }

    [Fact]
    public void CloseButton_RemovesItsPanel()
    {
        Program.Load("Menu");
        // Close sits under Shop; Destroy removes Shop and everything under it, so Find returns
        // null.
        Program.Command("click Shop/Close");
        Assert.Null(GameObject.Find("Shop"));
    }

    [Fact]
    public void SceneButton_LoadsTheSceneOfItsName()
    {
        Program.Load("Menu");
        // LoadScene loads the scene named like its object; Command builds it after the frame.
        Program.Command("click LevelSelect");
        Assert.Equal("LevelSelect", Application.loadedLevelName);
        Assert.NotNull(GameObject.Find("Level1"));
    }

    [Fact]
    public void LevelSelect_UnlocksLevel1ShowsLocksAndStarsAndIgnoresLockedLevels()
    {
        // With no preferences, Level1 is expected to become the current level and be unlocked,
        // while the other levels show their lock.
        Program.Load("LevelSelect");
        Assert.Equal("Level1", PlayerPrefs.GetString("CurrentLevel"));
        Assert.False(Shown("Level1/ButtonBG/Lock"));
        Assert.True(Shown("Level2/ButtonBG/Lock"));

        PlayerPrefs.SetInt("Level2Unlocked", 1);
        PlayerPrefs.SetInt("Level2Star2", 1);
        // Level3 has a star saved but is still locked, so its star should stay hidden: stars show
        // only on unlocked levels.
        PlayerPrefs.SetInt("Level3Star1", 1);
        Program.Load("LevelSelect");
        Assert.False(Shown("Level2/ButtonBG/Lock"));
        Assert.False(Shown("Level2/ButtonBG/Star1"));
        Assert.True(Shown("Level2/ButtonBG/Star2"));
        Assert.False(Shown("Level3/ButtonBG/Star1"));

        // Clicking locked Level3 should leave the scene unchanged, while unlocked Level2 loads.
        Program.Command("click Level3");
        Assert.Equal("LevelSelect", Application.loadedLevelName);
        Program.Command("click Level2");
        Assert.Equal("Level2", Application.loadedLevelName);
    }

    [Fact]
    public void LevelName_ShowsTheLoadedLevel()
    {
        Program.Load("Level2");
        Assert.Equal("Level2", Text("LevelName"));
    }

    [Fact]
    public void BetweenLevels_VideoOnlyWhenNextSceneModAdFrequencyIsTwoAndClickLoadsNextLevel()
    {
        // The menu load saves AdFrequency 6; NextScene 8 gives 8 % 6 = 2 and, with a video
        // fetched, one is shown, while 9 gives 3 and neither network plays anything.
        Program.Load("Menu");
        PlayerPrefs.SetInt("NextScene", 8);
        PlayerPrefs.SetString("NextLevel", "Level3");
        HZVideoAd.fetch("default");
        ClearLines();
        Program.Load("LevelComplete");
        Assert.Contains("HZVideoAd.show default", Lines);

        PlayerPrefs.SetInt("NextScene", 9);
        ClearLines();
        Program.Load("LevelComplete");
        Assert.DoesNotContain("HZVideoAd.show", Lines);
        Assert.DoesNotContain("AppLovin.Show", Lines);

        // LoadNextLevel is expected to load the level saved under NextLevel.
        Program.Command("click LoadNextLevel");
        Assert.Equal("Level3", Application.loadedLevelName);
    }

    [Fact]
    public void PowerUps_BuyUseAndShowPriceAfterTheLastItem()
    {
        // The menu load saves the item costs, Special1 at 5 and Special3 at 15; gold is then set
        // to 20.
        Program.Load("Menu");
        PlayerPrefs.SetInt("Gold", 20);
        PlayerPrefs.SetInt("Special4Inventory", 3);
        Program.Load("Level1");
        // An item with stock shows its count and hides its gold icon.
        Assert.Equal("x 3", Text("Special4/InventoryTxt"));
        Assert.False(Shown("Special4/GoldIcon"));

        // With no Special1 stock, each click buys one for 5: gold 20 - 5 - 5 = 10 and stock 2.
        Program.Command("click Special1");
        Program.Command("click Special1");
        Assert.Equal(10, PlayerPrefs.GetInt("Gold"));
        Assert.Equal("10", Text("CurrentGold/GoldTxt"));
        Assert.Equal("x 2", Text("Special1/InventoryTxt"));

        // Special3 costs 15, more than the 10 left, so the buy-gold screen opens and nothing is
        // bought.
        Program.Command("click Special3");
        Assert.NotNull(GameObject.Find("BuyGoldScreen(Clone)"));
        Assert.Equal(10, PlayerPrefs.GetInt("Gold"));
        Assert.Equal(0, PlayerPrefs.GetInt("Special3Inventory"));

        // Dropping on a panel uses one item and runs its power on that panel.
        Program.Command("drag Special1 Board/Panel2");
        Assert.Contains("SpecialSix.doPower6Match Board/Panel2", Lines);
        Assert.Equal("x 1", Text("Special1/InventoryTxt"));

        // Using the last item hides the count and shows the price, 5, in its place.
        Program.Command("drag Special1 Board/Panel3");
        Assert.Equal(0, PlayerPrefs.GetInt("Special1Inventory"));
        Assert.False(Shown("Special1/InventoryTxt"));
        Assert.True(Shown("Special1/GoldTxt"));
        Assert.Equal("5", Text("Special1/GoldTxt"));
    }

    [Fact]
    public void PowerUps_EachItemRunsItsOwnPower()
    {
        // Every item gets one in stock, then each is dropped on Panel1, and each of the five
        // powers should run there.
        for (int i = 1; i <= 5; i++) PlayerPrefs.SetInt("Special" + i + "Inventory", 1);
        Program.Load("Level1");
        for (int i = 1; i <= 5; i++) Program.Command("drag Special" + i + " Board/Panel1");
        Assert.Contains("SpecialSix.doPower6Match Board/Panel1", Lines);
        Assert.Contains("SpecialFive.doPower5Match Board/Panel1 after 2s", Lines);
        Assert.Contains("HorizontalPiece.doPowerHorizontal Board/Panel1", Lines);
        Assert.Contains("VerticalPiece.doPowerVertical Board/Panel1", Lines);
        Assert.Contains("BombPiece.doPowerTMatch Board/Panel1", Lines);
    }

    [Fact]
    public void PowerUps_DragUsesNothingOffTheBoardWithoutStockOrWhenTheGameIsOver()
    {
        PlayerPrefs.SetInt("Special1Inventory", 2);
        Program.Load("Level1");
        // Three drags that should use nothing: one with no panel, one with no Special2 stock, one
        // after the game is over. The stock stays 2, no power runs and no drag icon copy is left
        // in the scene.
        Program.Command("drag Special1");
        Program.Command("drag Special2 Board/Panel1");
        GameObject.Find("GameManager").GetComponent<GameManager>().isGameOver = true;
        Program.Command("drag Special1 Board/Panel1");
        Assert.Equal(2, PlayerPrefs.GetInt("Special1Inventory"));
        Assert.DoesNotContain("doPower", Lines);
        Assert.Null(GameObject.Find("DragIcon(Clone)"));
    }
}
