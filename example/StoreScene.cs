// The host's part, done here as Unity and NGUI would do it: builds the store scene with the objects
// the scripts look for, loads the saved game, calls Awake and opens the store; Run takes one line
// of input and then runs the engine's frames until nothing is pending.
using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Build points PlayerPrefs at the save file, clears the engine's scene and loads the saved game
/// into GameR. It then creates a tree of named objects under UI Root, stores the ones StoreFps1 and
/// UIAnimation need in their fields, calls Awake on every behaviour and shows the store. Run splits
/// an input line into a command and its argument, acts on it, logs any exception and steps
/// Engine.Frame while work is pending. Find and Show walk the tree in creation order, which Obj
/// fixes by attaching each new object as the last child of its parent.
/// </summary>
public class StoreScene
{
    public Transform root;
    public StoreFps1 store;

    public static StoreScene Build(string savePath)
    {
        // Setting path drops the cached values, so every read below comes from this file and not
        // from one loaded before.
        PlayerPrefs.path = savePath;
        // Reset comes before any AddComponent, so a second Build keeps the previous scene's
        // behaviours out of Awake, Update and pending calls.
        Engine.Reset();
        // Load must come before the weapon loop below, which reads GameR.weaponManager, and before
        // Awake.
        GameR.Load();
        StoreScene scene = new StoreScene();
        Transform r = scene.root = new GameObject("UI Root").transform;
        StoreFps1 s = scene.store = r.gameObject.AddComponent<StoreFps1>();
        UIAnimation anim = r.gameObject.AddComponent<UIAnimation>();

        s.storeFps1 = Obj(r, "Store");
        Transform st = s.storeFps1.transform;
        s.label = Add<UILabel>(st, "Title");
        s.coins = Add<UILabel>(st, "Coins");
        // These buttons get no field and are reached only by name through Click.
        foreach (string name in new[] { "ExitBtn", "PlayBtn", "CoinsBtn", "Task", "ACBtn" })
            Button(st, name);
        // The tab markers, in ShowSelectedTab's order.
        string[] tabs = { "LevelBtn", "weaponBtn", "ShopBtn", "rankBtn", "SettingBtn" };
        // Each marker is the Selected child of its tab button, so the buttons mapBtn to setBtn are
        // recovered as the markers' parents, index 0 being LevelBtn.
        s.selectedTab = new Transform[tabs.Length];
        for (int i = 0; i < tabs.Length; i++)
            s.selectedTab[i] = Obj(Button(st, tabs[i]), "Selected").transform;
        s.mapBtn = s.selectedTab[0].parent;
        s.wpBtn = s.selectedTab[1].parent;
        s.shopBtn = s.selectedTab[2].parent;
        s.rankBtn = s.selectedTab[3].parent;
        s.setBtn = s.selectedTab[4].parent;

        s.wpFps1 = Obj(st, "Weapon");
        Transform wp = (anim.wpUI = Obj(s.wpFps1.transform, "Content")).transform;
        s.wpName = Add<UILabel>(wp, "Name");
        s.weapon = Add<UISprite>(wp, "Sprite");
        s.weapon.localSize = new Vector2(256, 96);
        s.weapon.atlas = new GameObject("Atlas").AddComponent<UIAtlas>();
        s.power = Add<UILabel>(wp, "Power");
        s.frate = Add<UILabel>(wp, "FireRate");
        s.clips = Add<UILabel>(wp, "Clips");
        s.price = Add<UILabel>(wp, "Price");
        s.buyBtn = Button(wp, "BuyBtn").gameObject;
        s.buyClipBtn = Button(wp, "BuyClipBtn").gameObject;
        s.clipPrice = Add<UILabel>(s.buyClipBtn.transform, "ClipPrice");
        s.equipBtn = Button(wp, "EquipBtn").gameObject;
        s.equip = Obj(wp, "Equipped");
        s.allGunsObj = Obj(wp, "Guns");
        // There are three slots, one per entry of WeaponManager; a fourth would make GetWeapon
        // throw IndexOutOfRangeException.
        s.wpList = new Transform[3];
        for (int i = 0; i < s.wpList.Length; i++)
        {
            // The atlas holds each weapon's sprite, a blank placeholder of 512 by 192.
            string sprite = GameR.weaponManager.GetWeapon(i).spriteName;
            s.weapon.atlas.spriteList.Add(new UISpriteData { name = sprite, width = 512, height = 192 });
            // An i of 0 gives WeaponW1. Each slot gets a Name label, a Price label inside a Price
            // object, a sprite and a lock object.
            Transform w = s.wpList[i] = Button(s.allGunsObj.transform, "WeaponW" + (i + 1));
            Add<UILabel>(w, "Name");
            Add<UILabel>(Obj(w, "Price").transform, "Price");
            Add<UISprite>(w, "Sprite").spriteName = sprite;
            Obj(w, "lock");
        }
        // Slots 1 and 2 hold the second and third weapons, M4A1 and M249.
        s.m4a1Obj = s.wpList[1].gameObject;
        s.m249Obj = s.wpList[2].gameObject;

        s.shopFps1 = Obj(st, "Shop");
        Transform shop = (anim.coinUI = Obj(s.shopFps1.transform, "Content")).transform;
        foreach (string name in new[] { "FreeCoinsBtn", "GetFreeCoinsBtn", "WatchVideoCoinsBtn", "Game1" })
            Button(shop, name);

        s.setFps1 = Obj(st, "Setting");
        Transform set = (anim.setUI = Obj(s.setFps1.transform, "Content")).transform;
        s.sensitivity = Slider(set, "Sensitivity", s, "SensitivityChange");
        s.sensitivityValue = Add<UILabel>(set, "SensitivityLabel");
        s.smoothSpeedSlider = Slider(set, "SmoothSpeed", s, "SmoothSpeedChange");
        s.smoothSpeedLabel = Add<UILabel>(set, "SmoothSpeedLabel");
        s.defense = Add<UILabel>(set, "Defense");
        s.input = Add<UILabel>(Obj(set, "Input").transform, "Label");
        s.input.text = "0";
        Button(set, "Upgrade");

        s.rankFps1 = Obj(st, "Rank");
        Transform rank = (anim.rankUI = Obj(s.rankFps1.transform, "Content")).transform;
        s.levelModes = new UILabel[4];
        s.hostageModes = new UILabel[4];
        s.customModes = new UILabel[4];
        // Each of the four maps gets three mode labels and a board from Map1 to Map4. Every
        // board's buttons are named Map1Mode1 to Map1Mode3, so a bare Map1Mode2 finds the first
        // board, and the others need a path such as Map3/Map1Mode2.
        for (int i = 0; i < 4; i++)
        {
            s.levelModes[i] = Add<UILabel>(rank, "LevelMode" + (i + 1));
            s.hostageModes[i] = Add<UILabel>(rank, "BreakBomb" + (i + 1));
            s.customModes[i] = Add<UILabel>(rank, "ZombieMode" + (i + 1));
            // The leaderboard buttons of map i + 1.
            Transform board = Obj(rank, "Map" + (i + 1)).transform;
            for (int mode = 1; mode <= 3; mode++)
                Button(board, "Map1Mode" + mode);
        }

        s.mapFps1 = Obj(st, "Level");
        Transform lv = s.mapFps1.transform;
        s.modeDesc = Add<UILabel>(lv, "ModeDesc");
        // The mode markers, in ShowSelectedMode's order.
        string[] modes = { "01CompetitiveBtn", "02BreakBombBtn", "03RescueHostageBtn" };
        s.modes = new Transform[modes.Length];
        s.selectModes = new Transform[modes.Length];
        for (int i = 0; i < modes.Length; i++)
            s.selectModes[i] = Obj(s.modes[i] = Button(lv, modes[i]), "Selected").transform;
        s.maps = new Transform[6];
        for (int i = 0; i < s.maps.Length; i++)
        {
            // An i of 0 gives mission01, the name MapManager gives its first map. maps[i] holds
            // the Current marker inside the button, not the button itself.
            Transform mission = Button(lv, "mission0" + (i + 1));
            s.maps[i] = Obj(mission, "Current").transform;
            Add<UILabel>(Obj(mission, "lock COIN").transform, "Result");
        }
        s.mapSprite = Add<UISprite>(lv, "MapSprite");
        s.level = Obj(lv, "Slots").transform;
        // There are sixteen slots, Level1 to Level16, each with a number label, a background
        // sprite and star objects Stars1 to Stars3.
        for (int i = 1; i <= 16; i++)
        {
            Transform slot = Button(s.level, "Level" + i);
            Add<UILabel>(slot, "Num1");
            Add<UISprite>(slot, "Background");
            for (int star = 1; star <= 3; star++)
                Obj(slot, "Stars" + star);
        }
        s.lr = Obj(lv, "Pages").transform;
        Button(s.lr, "PreBtn");
        Button(s.lr, "NextBtn");
        s.gangsterAndAiSet = Obj(lv, "Competitive").transform;
        s.eCount = Add<UILabel>(s.gangsterAndAiSet, "EnemyCount");
        Button(s.gangsterAndAiSet, "Add");
        Button(s.gangsterAndAiSet, "Reduce");
        s.eAiSlider = Slider(s.gangsterAndAiSet, "Ai", s, "AiSliderChange");
        Button(lv, "PlayBtn1");
        Button(lv, "DHModeBtn");

        s.loadToPlay = Obj(r, "Loading");
        // The loading panel starts hidden. Show skips it, and its widgets get no Update or OnGUI
        // until it is activated.
        s.loadToPlay.SetActive(false);
        s.map = Add<UISprite>(s.loadToPlay.transform, "Map");
        s.slider = Add<UISlider>(s.loadToPlay.transform, "Progress");

        // These scripts sit on the root, which stays active, so they keep getting frames while the
        // panels they switch are hidden just below.
        r.gameObject.AddComponent<MenuFps1>().menu = Obj(r, "Menu");
        r.gameObject.AddComponent<MapFps1>().mapView = Obj(r, "MapView");
        r.gameObject.AddComponent<LevelInfoFps1>().panel = Obj(r, "LevelInfo");
        foreach (string name in new[] { "Menu", "MapView", "LevelInfo" })
            r.FindChild(name).gameObject.SetActive(false);
        r.gameObject.AddComponent<ShowMessage>().label = Add<UILabel>(r, "Message");
        // The clips are blank placeholders.
        GameSoundResR sound = r.gameObject.AddComponent<GameSoundResR>();
        sound.audioSource = r.gameObject.AddComponent<AudioSource>();
        sound.buttonClick = new AudioClip { name = "ButtonClick" };
        sound.buyBullet = new AudioClip { name = "BuyBullet" };
        sound.equip = new AudioClip { name = "Equip" };

        // Awake runs only after every behaviour is added, so statics such as
        // GameSoundResR.gameSoundRes and UIAnimation._instance are set before the store is first
        // shown.
        Engine.Awake();
        s.ShowStoreOnly();
        s.updateStoreFps1();
        return scene;
    }

    public void Run(string line)
    {
        // A split count of 2 keeps everything after the first space as one argument, so "type
        // hello world" sets "hello world". An empty line leaves words[0] empty and falls through
        // to the usage text.
        string[] words = line.Trim().Split(new[] { ' ' }, 2);
        string arg = words.Length > 1 ? words[1] : string.Empty;
        try
        {
            switch (words[0])
            {
                case "click":
                    Click(arg);
                    break;
                case "slide":
                    string[] parts = arg.Split(' ');
                    // "slide ai 40" gives the parts ai and 40. An unknown slider ends in the
                    // ArgumentException below and a missing value in an IndexOutOfRangeException;
                    // the catch logs both.
                    UISlider slider = parts[0] == "sensitivity" ? store.sensitivity : parts[0] == "smooth" ? store.smoothSpeedSlider : parts[0] == "ai" ? store.eAiSlider : null;
                    if (slider == null)
                        throw new ArgumentException("no slider " + parts[0]);
                    // The invariant culture reads 0.5 the same under any locale. The value is set
                    // before Execute, so the handlers see the new value.
                    slider.value = float.Parse(parts[1], CultureInfo.InvariantCulture);
                    EventDelegate.Execute(slider.onChange);
                    break;
                case "type":
                    // Only the label text changes, and no handler runs.
                    store.input.text = arg;
                    break;
                case "show":
                    Show(root, string.Empty);
                    break;
                default:
                    Console.WriteLine("commands: click NAME, slide sensitivity|smooth|ai VALUE, type TEXT, show");
                    break;
            }
        }
        catch (Exception e)
        {
            // As Unity does, the exception is logged and the scene goes on.
            e = e.GetBaseException();
            Console.WriteLine(e.GetType().Name + ": " + e.Message);
        }
        // Frames run until no coroutine, Invoke or scene load is left. The cap of 1000 frames, 100
        // seconds of game time at 0.1 s each, returns control to the input loop even if a routine
        // never ends.
        for (int frame = 0; frame < 1000 && Engine.Pending; frame++)
            Engine.Frame();
    }

    /// <summary>Clicks the button at that name or path, as NGUI does.</summary>
    public void Click(string path)
    {
        // The first object of that name anywhere under UI Root is taken. A match without a
        // UIButton, such as a label, leaves UIButton.current null.
        Transform button = Find(root, path);
        if (button == null)
            throw new ArgumentException("no button " + path);
        UIButton.current = button.GetComponent<UIButton>();
        store.OnClick();
    }

    private static Transform Find(Transform t, string path)
    {
        // The path is tried from t itself first, then inside each child's subtree in creation
        // order, so the earliest object created under that name wins.
        Transform found = t.FindChild(path);
        for (int i = 0; found == null && i < t.childCount; i++)
            found = Find(t.GetChild(i), path);
        return found;
    }

    private static void Show(Transform t, string path)
    {
        // An inactive object ends the walk for its whole subtree, so hidden panels print nothing.
        if (!t.gameObject.activeSelf)
            return;
        // The parent's path plus a slash is passed down, so a line reads like UI Root/Store/Title.
        path += t.name;
        UILabel label = t.GetComponent<UILabel>();
        UISprite sprite = t.GetComponent<UISprite>();
        UISlider slider = t.GetComponent<UISlider>();
        // A label prints its quoted text. Otherwise a sprite prints its name and color, and a
        // slider its value.
        Console.WriteLine(path + (label != null ? " \"" + label.text + "\"" : sprite != null ? " " + sprite.spriteName + " " + sprite.color : slider != null ? " " + slider.value : string.Empty));
        for (int i = 0; i < t.childCount; i++)
            Show(t.GetChild(i), path + "/");
    }

    private static GameObject Obj(Transform parent, string name)
    {
        GameObject go = new GameObject(name);
        // Setting parent appends to the parent's children, which fixes the order that Find and
        // Show walk.
        go.transform.parent = parent;
        return go;
    }

    private static T Add<T>(Transform parent, string name) where T : Component, new()
    {
        return Obj(parent, name).AddComponent<T>();
    }

    private static Transform Button(Transform parent, string name)
    {
        return Add<UIButton>(parent, name).transform;
    }

    private static UISlider Slider(Transform parent, string name, MonoBehaviour target, string handler)
    {
        UISlider slider = Add<UISlider>(parent, name);
        // The handler is kept as a name and looked up by reflection when onChange runs, so a name
        // the target lacks does nothing.
        slider.onChange.Add(new EventDelegate(target, handler));
        return slider;
    }
}
