// The engine's part, and no more: builds each scene's objects with the game's scripts on them,
// sends them the engine's messages and reads the player's input as commands, one a line.
using System;
using System.Linq;
using UnityEngine;

public static class Program
{
    /// <summary>
    /// Loads the menu and prints it, then runs each input line as one command and prints the scene
    /// again after it.
    /// </summary>
    public static void Main()
    {
        Load("Menu");
        Print();
        string line;
        // Quitting is checked before reading, so once a script calls Application.Quit no further
        // line is read; ReadLine's null at the end of input also ends the loop.
        while (!Application.quitting && (line = Console.ReadLine()) != null)
        {
            Command(line);
            Print();
        }
    }

    /// <summary>Runs one command, then one frame, then builds the level it loaded, if any.</summary>
    public static void Command(string line)
    {
        // Repeated spaces give no empty words; a blank line gives no words at all, so
        // FirstOrDefault is null, no case matches and only the frame below runs.
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (words.FirstOrDefault())
        {
            case "click":
                GameObject.Find(words[1]).SendMessage("OnClick");
                break;
            case "drag":
                var dragged = GameObject.Find(words[1]);
                // A drag is a press, one Update frame while held, then the drop target and the
                // release; the target is set after that frame and before OnMouseUp.
                dragged.SendMessage("OnMouseDown");
                Send("Update");
                // The third word names the panel dropped on; without it the release happens over
                // no panel. The value stays set until the next drag.
                JMFRelay.hoverOverPanel = words.Length > 2 ? GameObject.Find(words[2]).GetComponent<Board>() : null;
                dragged.SendMessage("OnMouseUp");
                break;
            case "key":
                // The key counts as down only for the Update frame that follows, since the code
                // after that frame clears it again.
                Input.keyDown = Enum.Parse<KeyCode>(words[1]);
                break;
            case "pause":
            case "resume":
                // OnApplicationPause gets true for pause and false for resume, on every object in
                // the scene.
                Send("OnApplicationPause", words[0] == "pause");
                break;
            case "load":
                // This only records the level; it is built after the frame below, like any level a
                // script requests.
                Application.LoadLevel(words[1]);
                break;
        }
        // Every command, known or not, ends with one Update sent to every object.
        Send("Update");
        Input.keyDown = KeyCode.None;
        // Building waits until the whole frame is over, so the old scene's objects finish their
        // messages before Load clears them.
        if (Application.levelToLoad != null)
        {
            Load(Application.levelToLoad);
        }
    }

    /// <summary>Builds the scene's objects and sends each "Start".</summary>
    public static void Load(string scene)
    {
        // Clearing the list drops the old scene's objects; levelToLoad is cleared before the Start
        // messages, so a LoadLevel made during Start stays pending until the end of the next
        // command.
        GameObject.scene.Clear();
        Application.levelToLoad = null;
        // The name is set before Build and Start, so scripts reading Application.loadedLevelName
        // in Start see the new level.
        Application.loadedLevelName = scene;
        Build(scene);
        Send("Start");
    }

    static void Send(string message, object value = null)
    {
        // Iterates a copy, so handlers may add or remove objects; an object removed earlier in the
        // pass is skipped, and one added during the pass gets no message until the next Send.
        foreach (var o in GameObject.scene.ToArray())
        {
            if (GameObject.scene.Contains(o)) o.SendMessage(message, value);
        }
    }

    static void Print()
    {
        // Prints the level name, then one line per object in joining order: its path, its text in
        // quotes if it has a text mesh, and "(hidden)" when its renderer is off, e.g.
        // Level1/ButtonBG/Lock (hidden).
        Console.WriteLine("-- " + Application.loadedLevelName);
        foreach (var o in GameObject.scene)
        {
            var mesh = o.GetComponent<tk2dTextMesh>();
            Console.WriteLine(o + (mesh != null ? " \"" + mesh.text + "\"" : "") + (o.renderer.enabled ? "" : " (hidden)"));
        }
    }

    /// <summary>Sets the inspector's values of each scene.</summary>
    static void Build(string scene)
    {
        // Parents are added before their children because Add looks up the parent by path; the
        // order here is also the order in which objects receive each Send.
        switch (scene)
        {
            case "Menu":
                var launch = Add<LaunchController>("LaunchController");
                launch.AdFrequency = 6;
                launch.StartingGold = 10;
                launch.Special1Cost = 5;
                launch.Special2Cost = 10;
                launch.Special3Cost = 15;
                launch.Special4Cost = 20;
                launch.Special5Cost = 25;
                launch.androidAppToken = "sample-android-token";
                launch.androidAppSecret = "sample-android-secret";
                launch.iosAppToken = "sample-ios-token";
                launch.iosAppSecret = "sample-ios-secret";
                launch.VDroidId = "sample-vungle-android";
                launch.VAppleId = "sample-vungle-ios";
                launch.dravirel = true;
                var ads = Add<AdInitializations>("Ad-Init");
                ads.NumGameLaunchesBeforeAdsShown = 2;
                ads.ShowInterstitial = true;
                ads.ShowMoreGames = true;
                // The buy-gold screen is a prefab outside the scene, so it appears only once a
                // script instantiates it.
                Add<CurrentGold>("Ad-Init/CurrentGold").BuyGoldScreen = Prefab("BuyGoldScreen");
                Add<tk2dTextMesh>("Ad-Init/CurrentGold/GoldTxt");
                Add<PlayHavenContentRequester>("FreeGameObject");
                Add<PlayHavenContentRequester>("MoreGameObject");
                Add<EarnGold>("VungleButton").GoldReward = 25;
                Add<Transform>("VungleButton/ButtonGraphic");
                Add<EarnGold>("UpsightButton");
                Add<ShowAds>("FreeGames");
                Add<ShowAds>("MoreGames");
                Add<ShowAds>("GameTrailers");
                Add<LoadScene>("LevelSelect");
                Add<Transform>("Shop");
                Add<CloseButton>("Shop/Close");
                break;
            case "LevelSelect":
                foreach (var level in new[] { "Level1", "Level2", "Level3" })
                {
                    Add<LevelButton>(level);
                    Add<Transform>(level + "/ButtonBG");
                    foreach (var mark in new[] { "Lock", "Star1", "Star2", "Star3" })
                    {
                        // Every lock and star of each level button starts hidden.
                        Add<Transform>(level + "/ButtonBG/" + mark).gameObject.renderer.enabled = false;
                    }
                }
                Add<LoadScene>("Menu");
                break;
            case "Level1":
            case "Level2":
            case "Level3":
                // LevelName and its text mesh sit on the same object.
                Add<LevelName>("LevelName").gameObject.AddComponent<tk2dTextMesh>();
                Add<CurrentGold>("CurrentGold");
                Add<tk2dTextMesh>("CurrentGold/GoldTxt");
                for (int i = 1; i <= 5; i++)
                {
                    var item = Add<UseItem>("Special" + i);
                    // Special1 gets the enum value 0 and Special5 the value 4.
                    item.itemType = (UseItem.ItemType)(i - 1);
                    item.dragIcon = Prefab("DragIcon");
                    item.BuyGoldScreen = Prefab("BuyGoldScreen");
                    Add<Transform>("Special" + i + "/GoldIcon");
                    Add<tk2dTextMesh>("Special" + i + "/GoldTxt");
                    Add<tk2dTextMesh>("Special" + i + "/InventoryTxt");
                }
                Add<GameManager>("GameManager");
                // All five power components go on the single PieceManager object, the one
                // GameManager.pieceManager finds by name.
                var pieces = Add<SpecialSix>("PieceManager").gameObject;
                pieces.AddComponent<SpecialFive>();
                pieces.AddComponent<HorizontalPiece>();
                pieces.AddComponent<VerticalPiece>();
                pieces.AddComponent<BombPiece>();
                Add<Transform>("Board");
                // These Board components are what a drag's third word, such as Board/Panel2,
                // points at.
                Add<Board>("Board/Panel1");
                Add<Board>("Board/Panel2");
                Add<Board>("Board/Panel3");
                break;
            case "LevelComplete":
                Add<LoadNextLevel>("LoadNextLevel");
                break;
        }
    }

    /// <summary>A new object at PATH ("A/B" puts B under A) with a component of type T.</summary>
    static T Add<T>(string path) where T : Component, new()
    {
        // For Ad-Init/CurrentGold/GoldTxt the last slash is at 19, so the new object is GoldTxt
        // under the object found at Ad-Init/CurrentGold; a path without a slash gives -1 and no
        // parent.
        var slash = path.LastIndexOf('/');
        var o = new GameObject(path.Substring(slash + 1));
        if (slash > 0) o.transform.parent = GameObject.Find(path.Substring(0, slash)).transform;
        // Every GameObject already has a Transform, so Add<Transform> returns that one instead of
        // adding a second.
        return o.GetComponent<T>() ?? o.AddComponent<T>();
    }

    /// <summary>A prefab: an object kept out of the scene until instantiated.</summary>
    static GameObject Prefab(string name)
    {
        var prefab = new GameObject(name);
        // The constructor put it in the scene; removing it keeps it out of Send, Print and Find,
        // while its Instantiate copies do join the scene.
        GameObject.scene.Remove(prefab);
        return prefab;
    }
}
