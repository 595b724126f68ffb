/*
 * Runs the store screen of the front end. One component holds the weapon, shop, settings,
 * level-selection and rank panels, switches among them and keeps GameR.gameState in step with the
 * open panel. Every button goes to OnClick, which branches on the clicked object's name to buy
 * weapons, clips, maps or defense, to change mode, page or map, to open outside features, or to
 * start a level. Starting a level goes through StartGameDeleay, which either shows level info or
 * begins an async scene load; OnGUI tracks that load until CompleteSlider lets the scene activate.
 * ShowLevel records the previous tab in preState so ExitBtn can return to it.
 */
using UnityEngine;
using System.Collections;

public class StoreFps1 : MonoBehaviour
{
    /// <summary>
    /// Set to this instance in Awake, so other code and the PlayBtn case reach the panel
    /// statically; the last instance to wake replaces any earlier one.
    /// </summary>
    public static StoreFps1 storeScript;
    /// <summary>
    /// Title text, set to the name of the tab each Show method opens.
    /// </summary>
    public UILabel label;

    /// <summary>
    /// Root of the store screen. HideAll turns it off, and each Show method turns it back on before
    /// enabling its own sub-panel.
    /// </summary>
    public GameObject storeFps1;
    public GameObject wpFps1;
    public GameObject shopFps1;
    public GameObject setFps1;
    public GameObject mapFps1;
    public GameObject rankFps1;

    public Transform wpBtn;
    public Transform shopBtn;
    public Transform setBtn;
    public Transform mapBtn;
    public Transform rankBtn;
    /// <summary>
    /// Tab highlights indexed by ShowSelectedTab, going by the indices the Show methods pass: 0
    /// level selection, 1 weapon, 2 shop, 3 rank, 4 setting.
    /// </summary>
    public Transform[] selectedTab;
	
	public UILabel coins;
    /// <summary>
    /// maps[i] is shown as current for map i + 1. Its parent must hold a child named "lock COIN"
    /// with a "Result" label, which ShowLevel uses for the unlock price.
    /// </summary>
    public Transform[] maps;

    /// <summary>
    /// Indexed by ShowSelectedMode: 0 for CompetitiveMode and ZombieMode, 1 for LevelMode, 2 for
    /// BreakBomb and HostageRescue.
    /// </summary>
    public Transform[] selectModes;
    public Transform[] modes;
    public UISprite mapSprite;

    public UILabel wpName;

    public UISprite weapon;
    public UILabel power;
    public UILabel frate;
    public UILabel price;
    public GameObject buyBtn;
    public GameObject buyClipBtn;
    public UILabel clipPrice;
    public GameObject equipBtn;
    public GameObject equip;
    public UILabel clips;

    /// <summary>
    /// Entry i shows weapon index i. Each entry needs children named Name, Price (with a nested
    /// Price label) and lock, because ShowWp looks them up by name.
    /// </summary>
    public Transform[] wpList;

    private float wpScaleX;
    private float wpScaleY;

    /// <summary>
    /// A slider value v stands for a GameR.smoothSpeed of (v + 0.1) * 2; see SmoothSpeedChange.
    /// </summary>
    public UISlider smoothSpeedSlider;
    public UILabel smoothSpeedLabel;

    /// <summary>
    /// Same mapping as smoothSpeedSlider, applied to GameR.sensitivityValue.
    /// </summary>
    public UISlider sensitivity;
    public UILabel sensitivityValue;

    public UILabel defense;
    /// <summary>
    /// The Upgrade button reads this text as the number of defense points to buy.
    /// </summary>
    public UILabel input;

    /// <summary>
    /// Static, so the once-only guard in StartGameDeleay applies across instances. Awake clears it
    /// each time this component starts again.
    /// </summary>
    private static bool bStartScene = false;
    /// <summary>
    /// Zero-based index of the weapon in the detail panel. WeaponW buttons are one-based, so
    /// WeaponW3 sets 2.
    /// </summary>
    private int curWp;
    /// <summary>
    /// The game state that was current when level selection opened; ExitBtn reads it to go back.
    /// </summary>
    private GameState preState;
    void Awake()
    {
        bStartScene = false;
        wpScaleX = weapon.localSize.x / weapon.atlas.GetSprite("AK47").width;
        wpScaleY = weapon.localSize.y / weapon.atlas.GetSprite("AK47").height;
        storeScript = this;

        // Inverse of SensitivityChange. A stored value of 1.0 gives 1.0 * 0.5 - 0.1 = 0.4 on the
        // slider, and 0.4 maps back to (0.4 + 0.1) * 2 = 1.0.
        sensitivity.value = (GameR.sensitivityValue) * 0.5f - 0.1f;
        smoothSpeedSlider.value = (GameR.smoothSpeed) * 0.5f - 0.1f;
    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// Rank labels per map, filled by ShowRank for maps 0 to 3. hostageModes shows BreakBomb levels
    /// and customModes shows ZombieMode levels.
    /// </summary>
    public UILabel[] levelModes;
    public UILabel[] customModes;
    public UILabel[] hostageModes;
    public GameObject m4a1Obj;
    public GameObject m249Obj;

    public GameObject allGunsObj;

    /// <summary>
    /// Refreshes only the coin label from the player's current coins, for callers outside this
    /// class.
    /// </summary>
    public void updateStoreFps1()
    {
        coins.text = string.Empty + PlayerRManager.player.coins;
    }

    /// <summary>
    /// Starts play at most once per scene start: after the first call the static flag makes later
    /// calls do nothing until Awake resets it. BreakBomb and HostageRescue show the level info
    /// panel instead of loading. Every other mode starts loadScene and shows the loading screen.
    /// </summary>
    private void StartGameDeleay()
    {
        if (bStartScene)
            return;
        // Set before the mode check, so the level-info path also counts as started.
        bStartScene = true;
        switch (GameR.modeManager.curMode)
        {
            case GameMode.BreakBomb:
                LevelInfoFps1.levelInfoFps1.ShowLevelInfo(true);
                break;
            case GameMode.HostageRescue:
                LevelInfoFps1.levelInfoFps1.ShowLevelInfo(true);
                break;
            default:
                StartCoroutine(loadScene());
                ShowProgressUI();
                break;
        };
    }

    /// <summary>
    /// Scene name last built by loadScene: "map" followed by the current map index, such as map3.
    /// </summary>
    public static string LScene = "map";
    /// <summary>
    /// Shared click handler for every button. It branches on the clicked object's name, so renaming
    /// a button in the scene changes which case runs. Clicks are ignored entirely, sound included,
    /// while loading, in the menu or while exiting.
    /// </summary>
    public void OnClick()
    {
        Debug.Log(UIButton.current.gameObject.name);
        if (GameR.gameState == GameState.PROGRESS || GameR.gameState == GameState.MENU || GameR.gameState == GameState.EXIT)
            return;
        // Cases that play their own sound clear this flag. Early returns below also skip the
        // generic click sound.
        bool bPlaySound = true;
        string clickName = UIButton.current.gameObject.name;

        switch (clickName)
        {
            case "Game1":
                U3dCallAndroid.OpenDownload("com.army.commando.shoot.strike.ralmevel");
                break;
            case "GetFreeCoinsBtn":
                UnityAds.unityads.ShowRewordAds();
                break;
            case "Task":
                U3dCallAndroid.showQuests(PlayerRManager.player.allKillCount);
                break;
            // Reports one value for achievements: the highest over maps 1 to 5 of 30 percent of
            // CWin (truncated) and the four mode levels. For example, CWin 25 gives 7.5, so max1
            // becomes 7 unless some mode level is higher.
            case "ACBtn":
                {
                    int max1 = 0;
                    for (int i = 0; i < 5; i++)
                    {
                        // loadCWin fills PlayerRManager.player.CWin for the one-based map, so it
                        // must run before CWin is read on the next two lines.
                        PlayerRManager.player.loadCWin(i + 1);
                        if (max1 < PlayerRManager.player.CWin * 0.3f)
                            max1 = (int)(PlayerRManager.player.CWin * 0.3f);
                        int temp1 = GameR.modeManager.getBombBreakModeLevel(i);
                        if (max1 < temp1)
                        {
                            max1 = temp1;
                        }

                        temp1 = GameR.modeManager.getHostageRescueModeLevel(i);
                        if (max1 < temp1)
                        {
                            max1 = temp1;
                        }

                        temp1 = GameR.modeManager.getLevelModeLevel(i);
                        if (max1 < temp1)
                        {
                            max1 = temp1;
                        }

                        temp1 = GameR.modeManager.getZombieModeLevel(i);
                        if (max1 < temp1)
                        {
                            max1 = temp1;
                        }
                    }
                    U3dCallAndroid.ShowAchievementsRequested(max1);
                } break;
            // Recognised, but it does nothing apart from the click sound.
            case "DHModeBtn":
                break;
            // Outside level selection, this leaves the store for the menu through four hide
            // coroutines. Inside level selection, it returns to the tab stored in preState, with
            // the weapon tab as the fallback.
            case "ExitBtn":
                if (GameR.gameState != GameState.LEVEL)
                {
                    StartCoroutine(UIAnimation._instance.HideWpToMenu());
                    StartCoroutine(UIAnimation._instance.HideSetToMenu());
                    StartCoroutine(UIAnimation._instance.HideCoinToMenu());
                    StartCoroutine(UIAnimation._instance.HideRankToMenu());
                }
                else
                {
                    switch (preState)
                    {
                        case GameState.WEAPON:
                            ShowWp();

                            break;
                        case GameState.RANK:
                            ShowRank();
                            break;
                        case GameState.SETTING:
                            ShowSetting();
                            break;
                        case GameState.SHOP2:
                            ShowShop();
                            break;
                        default:
                            ShowWp();
                            break;

                    }
                }
                break;
            // Each tab button hides the animated parts of the other tabs before its Show method
            // brings in its own panel.
            case "weaponBtn":
                UIAnimation._instance.HideCoinUI();
                UIAnimation._instance.HideSetUI();
                UIAnimation._instance.HideRankUI();
                ShowWp();
                break;
            case "ShopBtn":
                UIAnimation._instance.HIdeWpUI();
                UIAnimation._instance.HideSetUI();
                UIAnimation._instance.HideRankUI();
                ShowShop();
                break;
            case "LevelBtn":
                ShowLevel(false);
                break;
            case "SettingBtn":
                UIAnimation._instance.HideCoinUI();
                UIAnimation._instance.HIdeWpUI();
                UIAnimation._instance.HideRankUI();
                ShowSetting();
                break;
            case "rankBtn":
                UIAnimation._instance.HideSetUI();
                UIAnimation._instance.HideCoinUI();
                UIAnimation._instance.HIdeWpUI();
                ShowRank();
                break;
            case "CoinsBtn":
                ShowShop();
                break;
            // In the Windows editor this adds 10,000,000 coins directly and returns before the
            // click sound; on other platforms it opens the offer wall.
            case "FreeCoinsBtn":
                if (Application.platform == RuntimePlatform.WindowsEditor)
                {
                    PlayerRManager.player.setCoins(PlayerRManager.player.coins + 10000000);
                    return;
                }
                TapjoyAds.tapJoyAds.ShowOffer();
                break;
            case "WatchVideoCoinsBtn":
                UnityAds.unityads.ShowRewordAds();
                break;
            case "PlayBtn":
                // storeScript is the instance set in Awake, normally this same component.
                // ShowLevel(false) resets the highlighted level to the highest one reached.
                StartCoroutine(UIAnimation._instance.HideOthersUIToLevelUI());

                storeScript.ShowLevel(false);
                GameSoundResR.gameSoundRes.ButtonClick();
                break;
            // Starts play on the chosen map and mode without choosing a level. Which ad call runs
            // depends on whether a game has already been played.
            case "PlayBtn1":
                HideAll();
                StartGameDeleay();

                if (Ads.HasPlayedGame)
                {
                    Ads.ads.showAllAds();

                }
                else
                {
                    Ads.ads.showAdMobInterstitialOnly();

                }
                break;
            case "mission01":

                // Maps 1 and 2 are selected without any unlock or purchase check.
                GameR.mapManager.SetCurMapIndex(1);
                ShowLevel(false);
                break;
            case "mission02":

                GameR.mapManager.SetCurMapIndex(2);
                ShowLevel(false);
                break;
            case "mission03":
                {
                    // Map 3 is entry 2 in the zero-based map list. If it is locked, a purchase
                    // with a positive result unlocks and selects it; otherwise nothing changes and
                    // the level view is not redrawn. mission04 to mission06 follow the same
                    // pattern.
                    MapR temp = GameR.mapManager.GetMapByIndex(2);
                    if (temp.active)
                    {
                        GameR.mapManager.SetCurMapIndex(3);
                        ShowLevel(false);

                    }
                    else if (Shop.Buy(1, temp.price) > 0)
                    {
                        GameR.mapManager.SetCurMapIndex(3);
                        temp.setActive(true);
                        ShowLevel(false);
                    }
                } break;
            case "mission04":
                {
                    MapR temp = GameR.mapManager.GetMapByIndex(3);
                    if (temp.active)
                    {
                        GameR.mapManager.SetCurMapIndex(4);
                        ShowLevel(false);

                    }
                    else if (Shop.Buy(1, temp.price) > 0)
                    {
                        GameR.mapManager.SetCurMapIndex(4);
                        temp.setActive(true);
                        ShowLevel(false);
                    }
                }
                break;
            case "mission05":
                {
                    MapR temp = GameR.mapManager.GetMapByIndex(4);
                    if (temp.active)
                    {
                        GameR.mapManager.SetCurMapIndex(5);
                        ShowLevel(false);

                    }
                    else if (Shop.Buy(1, temp.price) > 0)
                    {
                        GameR.mapManager.SetCurMapIndex(5);
                        temp.setActive(true);
                        ShowLevel(false);
                    }
                }
                break;
            case "mission06":
                {
                    MapR temp = GameR.mapManager.GetMapByIndex(5);
                    if (temp.active)
                    {
                        GameR.mapManager.SetCurMapIndex(6);
                        ShowLevel(false);

                    }
                    else if (Shop.Buy(1, temp.price) > 0)
                    {
                        GameR.mapManager.SetCurMapIndex(6);
                        temp.setActive(true);
                        ShowLevel(false);
                    }
                }
                break;
            case "PreBtn":
                // The page never goes below 0. At page 0 the click returns without the click
                // sound.
                if (curPage <= 0)
                    return;
                curPage--;
                ShowLevel(false);
                break;
            case "NextBtn":

                // Each page covers levelCount levels, so page 1 shows levels 17 to 32.
                curPage++;
                ShowLevel(false);
                break;
            case "BuyBtn":
                {
                    // The purchase sound plays on every click, even when the buy fails. A positive
                    // result unlocks the weapon, equips it and redraws the weapon panel.
                    bPlaySound = false;
                    GameSoundResR.gameSoundRes.PlayBuyBullet();
                    WeaponR temp = GameR.weaponManager.GetWeapon(curWp);
                    if (Shop.Buy(1, temp.price) > 0)
                    {
                        temp.setActive(true, false);
                        GameR.weaponManager.EquipeGun(curWp);
                        ShowWp();
                    }
                }
                break;
            case "BuyClipBtn":
                {
                    WeaponR temp = GameR.weaponManager.GetWeapon(curWp);
                    // Clips can only be bought for an unlocked weapon. Five are requested at the
                    // clip price, and the count Shop.Buy returns, not the five requested, is what
                    // gets added to clips.
                    if (!temp.active)
                    {
                        ShowMessage.msg.showMsg(GameStringR.cantBuyBullet);
                        return;
                    }
                    int price = temp.getClipPrice();
                    int sum = Shop.Buy(5, price);
                    if (sum > 0)
                    {
                        temp.setClips(temp.clips + sum, false);
                        ShowWp();
                        GameSoundResR.gameSoundRes.PlayBuyBullet();
                    }
                    break;
                }
                
            case "EquipBtn":
                // Plays the equip sound instead of the click, then redraws so the equipped marker
                // replaces the equip button.
                bPlaySound = false;
                GameSoundResR.gameSoundRes.PlayEquip();
                GameR.weaponManager.EquipeGun(curWp);
                ShowWp();
                break;
            case "Upgrade":
                // Input that is not an integer leaves up at 0, and nothing is bought.
                int up;
                int.TryParse(input.text, out up);
                if (up > 0)
                {
                    // The count Shop.Buy returns, not up, is added to defense. A result of zero or
                    // less adds nothing and leaves the panel as it is.
                    int realUp = Shop.Buy(up, 1);
                    if (realUp > 0)
                    {
                        PlayerRManager.player.setDefense(PlayerRManager.player.defense + realUp);
                        ShowSetting();
                    }
                }
                break;
            case "02BreakBombBtn":
                // Each of these three buttons sets the mode named in its assignment and redraws
                // level selection. That redraw resets the selection to the highest level reached
                // in the new mode.
                GameR.modeManager.setCurMode(GameMode.LevelMode);
                ShowLevel(false);
                break; 
            case "03RescueHostageBtn":
                GameR.modeManager.setCurMode(GameMode.BreakBomb);
                ShowLevel(false);
                break;
            case "01CompetitiveBtn":
                GameR.modeManager.setCurMode(GameMode.ZombieMode);
                ShowLevel(false);
                break;
            case "Add":
                // Enemy count for CompetitiveMode. Each click raises it by one, and the label is
                // refreshed straight from the static value.
                GangsterQModeManager.eCount += 1;
                eCount.text = string.Empty + GangsterQModeManager.eCount;
                break;
            case "Reduce":
                // The count does not go below 2. At 3 a click gives 2; at 2 the click returns
                // without the sound.
                if (GangsterQModeManager.eCount <= 2)
                    return;
                GangsterQModeManager.eCount -= 1;
                eCount.text = string.Empty + GangsterQModeManager.eCount;
                break;
            case "Map1Mode1":
                {
                    // The button's parent must be named Map followed by an integer, or int.Parse
                    // throws. Leaderboard ids are offset per mode: for Map3 this opens 3 for
                    // LevelMode, 9 for ZombieMode and 15 for BreakBomb.
                    int mapIndex = int.Parse(UIButton.current.transform.parent.name.Replace("Map", string.Empty));
                    U3dCallAndroid.ShowLeaderboardsRequested(GameR.modeManager.getLevelModeLevel(mapIndex - 1), mapIndex);
                } break;
            case "Map1Mode2":
                {
                    int mapIndex = int.Parse(UIButton.current.transform.parent.name.Replace("Map", string.Empty));
                    U3dCallAndroid.ShowLeaderboardsRequested(GameR.modeManager.getZombieModeLevel(mapIndex - 1), mapIndex + 6);
                } break;
            case "Map1Mode3":
                {
                    int mapIndex =  int.Parse(UIButton.current.transform.parent.name.Replace("Map", string.Empty));
                    U3dCallAndroid.ShowLeaderboardsRequested(GameR.modeManager.getBombBreakModeLevel(mapIndex - 1), mapIndex + 12);
                } break;
            default:
                if (clickName.StartsWith("Level"))
                {
                    // Slot buttons are named Level1 to Level16 and numbered per page: Level3 on
                    // page 1 gives 3 + 16 * 1 = 19.
                    int level = int.Parse(clickName.Replace("Level", string.Empty)) + levelCount * curPage;
                    

                    Debug.Log("level:" + level);

                    // temp becomes the highest level reached in the current mode on the current
                    // map. curMapIndex is one-based and the mode getters are zero-based, hence the
                    // minus one.
                    int temp = 1;
                    switch (GameR.modeManager.curMode)
                    {
                        case GameMode.LevelMode:
                            temp = GameR.modeManager.getLevelModeLevel(GameR.mapManager.curMapIndex- 1);
                            break;
                        case GameMode.BreakBomb:
                            temp = GameR.modeManager.getBombBreakModeLevel(GameR.mapManager.curMapIndex- 1);
                            break;
                        case GameMode.HostageRescue:
                            temp = GameR.modeManager.getHostageRescueModeLevel(GameR.mapManager.curMapIndex- 1);
                            break;
                        case GameMode.CompetitiveMode:
                            break;
                        case GameMode.ZombieMode:
                            temp = GameR.modeManager.getZombieModeLevel(GameR.mapManager.curMapIndex - 1);
                            break;
                        default:
                            break;
                    };

                    // Only levels up to the highest level reached in the current mode and map can
                    // be selected and started. In CompetitiveMode temp stays 1.
                    if (level <= temp)
                    {

                        // The chosen level is stored in its mode's manager. ShowLevel(true) then
                        // keeps that choice highlighted instead of resetting it, before the store
                        // hides and play starts.
                        switch (GameR.modeManager.curMode)
                        {
                            case GameMode.LevelMode:
                                LevelModeManager.curSelectLevel = level;
                                break;
                            case GameMode.BreakBomb:
                                BreakBombModeManager.curSelectLevel = level;
                                break;
                            case GameMode.HostageRescue:
                                HostageRescueModeManager.curSelectLevel = level;
                                break;
                            case GameMode.CompetitiveMode:
                                break;
                            case GameMode.ZombieMode:
                                ZombieQModeManager.curSelectLevel = level;
                                break;
                            default:
                                break;
                        };
                        ShowLevel(true);
                        HideAll();
                        StartGameDeleay();

                        if (Ads.HasPlayedGame)
                        {
                            Ads.ads.showAllAds();

                        }
                        else
                        {
                            Ads.ads.showAdMobInterstitialOnly();

                        }
                    }
                }
                else if (clickName.StartsWith("WeaponW"))
                {
                    // Weapon buttons are named WeaponW1 upward; the number minus one becomes
                    // curWp.
                    curWp = int.Parse(clickName.Replace("WeaponW", string.Empty)) - 1;
                    ShowWp();
                }
                break;
        };

        if (bPlaySound)
            GameSoundResR.gameSoundRes.ButtonClick();
    }




    /// <summary>
    /// Turns on only the highlight at tabIndex. An index outside the array leaves every highlight
    /// off.
    /// </summary>
    public void ShowSelectedTab(int tabIndex)
    {
        for (int i = 0; i < selectedTab.Length; i++)
        {
            if (i == tabIndex)
            {
                selectedTab[i].gameObject.SetActive(true);
            }
            else
            {
                selectedTab[i].gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Draws the weapon tab for curWp and sets the state to WEAPON. An unlocked weapon shows clip
    /// buying plus either the equipped marker or the equip button; a locked one shows only its
    /// price and the buy button.
    /// </summary>
    public void ShowWp()
    {
        label.text = "Weapon";
        HideAll();
        storeFps1.SetActive(true);
        wpFps1.SetActive(true);
        UIAnimation._instance.ShowWpUI();
        GameR.gameState = GameState.WEAPON;
        MapFps1.mapScript.HideMap();
        ShowSelectedTab(1);
        WeaponR temp = GameR.weaponManager.GetWeapon(curWp);
        wpName.text = string.Empty + temp.name;
        weapon.spriteName = temp.spriteName;
        
        power.text = string.Empty + temp.attackPower;
        frate.text = string.Empty + temp.FRATES;
        clips.text = string.Empty + temp.clips;
        if (temp.active)
        {
            buyBtn.gameObject.SetActive(false);
            price.gameObject.SetActive(false);
            buyClipBtn.SetActive(true);
            // Shown as the cost of five clips, matching the five that BuyClipBtn requests.
            clipPrice.text = string.Empty + (temp.clipPrice * 5);
            if (GameR.weaponManager.CheckCurGunEquiped(curWp))
            {
                equip.SetActive(true);
                equipBtn.SetActive(false);
            }
            else
            {
                equip.SetActive(false);
                equipBtn.SetActive(true);
            }
        }
        else
        {
            buyClipBtn.SetActive(false);
            buyBtn.SetActive(true);
            price.text = string.Empty + temp.price;
            price.gameObject.SetActive(true);
            equip.SetActive(false);
            equipBtn.SetActive(false);
        }
        // Refreshes every list entry: locked weapons show their price, and the lock child marks
        // the weapon shown in the detail panel.
        for (int i = 0; i < wpList.Length; i++)
        {
            temp = GameR.weaponManager.GetWeapon(i);
            UILabel name = wpList[i].FindChild("Name").GetComponent<UILabel>();
            name.text = temp.name;
            Transform priceT = wpList[i].FindChild("Price");
            UILabel price2 = priceT.FindChild("Price").GetComponent<UILabel>();
            if (temp.active)
            {
                priceT.gameObject.SetActive(false);
            }
            else
            {
                price2.text = string.Empty + temp.price;
                priceT.gameObject.SetActive(true);
            }


            Transform lockT = wpList[i].FindChild("lock");
            if (curWp == i)
            {
                lockT.gameObject.SetActive(true);
            }
            else
                lockT.gameObject.SetActive(false);
        }
        coins.text = string.Empty + PlayerRManager.player.coins;
        if (GameR.gameStateChanged)
            GameR.gameStateChanged = false;
    }

    /// <summary>
    /// Opens the rank tab. The loop needs levelModes, hostageModes and customModes to hold at least
    /// four labels each.
    /// </summary>
    public void ShowRank()
    {
        label.text = "Rank";
        HideAll();
        storeFps1.SetActive(true);
        rankFps1.SetActive(true);
        UIAnimation._instance.ShowRankUI();
        GameR.gameState = GameState.RANK;
        MapFps1.mapScript.HideMap();
        ShowSelectedTab(3);

        for (int i = 0; i < 4; i++)
        {
            levelModes[i].text = string.Empty + GameR.modeManager.getLevelModeLevel(i);
            hostageModes[i].text = string.Empty + GameR.modeManager.getBombBreakModeLevel(i);
            customModes[i].text = string.Empty + GameR.modeManager.getZombieModeLevel(i);
        }
        if (GameR.gameStateChanged)
            GameR.gameStateChanged = false;
    }
    /// <summary>
    /// Opens the coin shop tab and sets the state to SHOP2. ShopBtn and CoinsBtn both lead here.
    /// </summary>
    public void ShowShop()
    {
        label.text = "Shop";
        HideAll();
        storeFps1.SetActive(true);
        shopFps1.SetActive(true);
        UIAnimation._instance.ShowCoinUI();
        GameR.gameState = GameState.SHOP2;
        MapFps1.mapScript.HideMap();
        ShowSelectedTab(2);
        coins.text = string.Empty + PlayerRManager.player.coins;
        if (GameR.gameStateChanged)
            GameR.gameStateChanged = false;
    }

    /// <summary>
    /// Same pattern as ShowSelectedTab, applied to the mode headers.
    /// </summary>
    private void ShowSelectedMode(int modeIndex)
    {
        for (int i = 0; i < selectModes.Length; i++)
        {
            if (i == modeIndex)
            {
                selectModes[i].gameObject.SetActive(true);
            }
            else
            {
                selectModes[i].gameObject.SetActive(false);
            }
        }
    }

    public UILabel modeDesc;
    /// <summary>
    /// Picks the header and description for the current mode. A mode outside the five listed leaves
    /// both unchanged.
    /// </summary>
    public void ShowMode()
    {
        switch (GameR.modeManager.curMode)
        {
            case GameMode.LevelMode:
                ShowSelectedMode(1);
                modeDesc.text = "CHOOSE MISSION";
                break;
            case GameMode.BreakBomb:
                ShowSelectedMode(2);
                modeDesc.text = "CHOOSE MISSION";
                break;
            case GameMode.HostageRescue:
                modeDesc.text = "CHOOSE MISSION";
                ShowSelectedMode(2);
                break;
            case GameMode.CompetitiveMode:
                modeDesc.text = "SET COUNT AND AI";
                ShowSelectedMode(0);
                break;
            case GameMode.ZombieMode:
                modeDesc.text = "CHOOSE MISSION";
                ShowSelectedMode(0);
                break;
        };
    }

    /// <summary>
    /// Shows the store root with every sub-panel off, without changing the game state.
    /// </summary>
    public void ShowStoreOnly()
    {
        storeFps1.SetActive(true);
        wpFps1.SetActive(false);
        shopFps1.SetActive(false);
        setFps1.SetActive(false);
        mapFps1.SetActive(false);
        rankFps1.SetActive(false);
    }

    /// <summary>
    /// level holds the Level1 to Level16 slots read by ShowMapsInfo, lr holds the page buttons, and
    /// gangsterAndAiSet holds the CompetitiveMode count and AI controls.
    /// </summary>
    public Transform level;
    public Transform lr;
    public Transform gangsterAndAiSet;
    /// <summary>
    /// Zero-based page of the level grid, moved by PreBtn and NextBtn.
    /// </summary>
    private int curPage = 0;
    /// <summary>
    /// Slots per page. ShowMapsInfo and the Level click case both rely on slots Level1 to Level16
    /// existing.
    /// </summary>
    private int levelCount = 16;
    /// <summary>
    /// The level that ShowMapsInfo highlights in yellow.
    /// </summary>
    private int curSelectLevel = 1;
    /// <summary>
    /// Opens level selection. With bSelectedLevel true it keeps the level stored in the mode
    /// manager; with false it resets the selection to the highest level reached.
    /// </summary>
    public void ShowLevel(bool bSelectedLevel)
    {

        // Record the state before it becomes LEVEL, because ExitBtn uses preState to return to the
        // tab that opened level selection. This must stay ahead of the assignment below, and a
        // call from inside level selection keeps the tab already recorded.
        if (GameR.gameState != GameState.LEVEL)
            preState = GameR.gameState;
        ShowMode();
        HideAll();
        storeFps1.SetActive(true);
        mapFps1.SetActive(true);
        GameR.gameState = GameState.LEVEL;
        MapFps1.mapScript.HideMap();
        ShowSelectedTab(0);
        // curMapIndex is one-based, so maps[i] is current when curMapIndex equals i + 1. Each
        // map's lock marker shows its price until the map is unlocked.
        for (int i = 0; i < maps.Length; i++)
        {
            if (GameR.mapManager.curMapIndex == i + 1)
            {
                maps[i].gameObject.SetActive(true);
            }
            else
            {
                maps[i].gameObject.SetActive(false);
            }
            MapR mapR = GameR.mapManager.GetMapByIndex(i);
            Transform price = maps[i].parent.FindChild("lock COIN");
            if (mapR.active)
            {
                price.gameObject.SetActive(false);
            }
            else
            {
                price.gameObject.SetActive(true);
                price.FindChild("Result").GetComponent<UILabel>().text = string.Empty + mapR.price;
            }
        }

        // CompetitiveMode swaps the level grid and page buttons for the enemy count and AI
        // controls; the other four modes draw the grid.
        switch (GameR.modeManager.curMode)
        {
            case GameMode.HostageRescue:
            case GameMode.BreakBomb:
            case GameMode.LevelMode:
            case GameMode.ZombieMode:
                gangsterAndAiSet.gameObject.SetActive(false);


                lr.gameObject.SetActive(true);
                level.gameObject.SetActive(true);
                ShowMapsInfo(bSelectedLevel);
                break;
            case GameMode.CompetitiveMode:
                gangsterAndAiSet.gameObject.SetActive(true);

                level.gameObject.SetActive(false);
                lr.gameObject.SetActive(false);
                ShowAiAndECount();

                break;
        }

        coins.text = string.Empty + PlayerRManager.player.coins;

        
        if (GameR.gameStateChanged)
            GameR.gameStateChanged = false;

        
    }

    /// <summary>
    /// Fills the 16 slots of the current page. Slot i shows level curPage * 16 + i + 1, so slot 0
    /// on page 2 is 33. Levels up to the highest reached turn green with their stars; later ones
    /// turn white with no stars.
    /// </summary>
    private void ShowMapsInfo(bool bSelectedLevel)
    {
        for (int i = 0; i < levelCount; i++)
        {
            int mapLevel = curPage * levelCount + (i + 1);
            UILabel curLevelLabel = level.FindChild("Level" + ( i + 1)).FindChild("Num1").GetComponent<UILabel>();
            curLevelLabel.text = string.Empty + mapLevel;
            UISprite imgLevelNumBk = level.FindChild("Level"+( i + 1)).FindChild("Background").GetComponent<UISprite>();

            Transform star1 = level.FindChild("Level" + (i + 1)).FindChild("Stars1");
            Transform star2 = level.FindChild("Level" + (i + 1)).FindChild("Stars2");
            Transform star3 = level.FindChild("Level" + (i + 1)).FindChild("Stars3");
            // Same lookup as in OnClick. CompetitiveMode leaves temp at 1.
            int temp = 1;
            switch (GameR.modeManager.curMode)
            {
                case GameMode.LevelMode:
                    temp = GameR.modeManager.getLevelModeLevel(GameR.mapManager.curMapIndex- 1);
                    break;
                case GameMode.BreakBomb:
                    temp = GameR.modeManager.getBombBreakModeLevel(GameR.mapManager.curMapIndex- 1);
                    break;
                case GameMode.HostageRescue:
                    temp = GameR.modeManager.getHostageRescueModeLevel(GameR.mapManager.curMapIndex- 1);
                    break;
                case GameMode.CompetitiveMode:
                    break;
                case GameMode.ZombieMode:
                    temp = GameR.modeManager.getZombieModeLevel(GameR.mapManager.curMapIndex - 1);
                    break;
                default:
                    break;
            };
            Debug.Log("modelevelmodelevelmodelevelmodelevelmodelevel:" + temp);
            if (temp >= mapLevel)
            {
                curLevelLabel.gameObject.SetActive(true);
                imgLevelNumBk.color = Color.green;

     

                int stars = GameR.modeManager.getStars(GameR.modeManager.curMode, GameR.mapManager.curMapIndex-1 , mapLevel);
                // A star count outside 0 to 3 leaves the three star objects in whatever state they
                // had before.
                switch (stars)
                {
                    case 0:
                        star1.gameObject.SetActive(false);
                        star2.gameObject.SetActive(false);
                        star3.gameObject.SetActive(false);
                        break;
                    case 1:
                        star1.gameObject.SetActive(true);
                        star2.gameObject.SetActive(false);
                        star3.gameObject.SetActive(false);
                        break;
                    case 2:
                        star1.gameObject.SetActive(true);
                        star2.gameObject.SetActive(true);
                        star3.gameObject.SetActive(false);
                        break;
                    case 3:
                        star1.gameObject.SetActive(true);
                        star2.gameObject.SetActive(true);
                        star3.gameObject.SetActive(true);
                        break;
                };
            }
            else
            {
                curLevelLabel.gameObject.SetActive(true);

                imgLevelNumBk.color = Color.white;

                star1.gameObject.SetActive(false);
                star2.gameObject.SetActive(false);
                star3.gameObject.SetActive(false);
                Debug.Log("LevelLock");
            }

            // On a fresh open, the selection becomes the highest level reached and is written to
            // the mode's manager. After a level click, it is read back from that manager instead.
            if (!bSelectedLevel)
            {
                curSelectLevel = temp;

                switch (GameR.modeManager.curMode)
                {
                    case GameMode.LevelMode:
                        LevelModeManager.curSelectLevel = curSelectLevel;
                        break;
                    case GameMode.BreakBomb:
                        BreakBombModeManager.curSelectLevel = curSelectLevel;
                        break;
                    case GameMode.HostageRescue:
                        HostageRescueModeManager.curSelectLevel = curSelectLevel;
                        break;
                    case GameMode.CompetitiveMode:
                        break;
                    case GameMode.ZombieMode:
                        ZombieQModeManager.curSelectLevel = curSelectLevel;
                        break;
                    default:
                        break;
                }
            }
            else
            {
                switch (GameR.modeManager.curMode)
                {
                    case GameMode.LevelMode:
                        curSelectLevel = LevelModeManager.curSelectLevel;
                        break;
                    case GameMode.BreakBomb:
                        curSelectLevel = BreakBombModeManager.curSelectLevel;
                        break;
                    case GameMode.HostageRescue:
                        curSelectLevel = HostageRescueModeManager.curSelectLevel;
                        break;
                    case GameMode.CompetitiveMode:
                        break;
                    case GameMode.ZombieMode:
                        curSelectLevel = ZombieQModeManager.curSelectLevel;
                        break;
                    default:
                        break;
                }
            }

            Debug.Log("curSelectLevelcurSelectLevelcurSelectLevelcurSelectLevel:" + curSelectLevel);
            // Yellow overrides the green or white set above, so the selected slot stands out
            // whether or not it is unlocked.
            if (curSelectLevel == mapLevel)
            {
                imgLevelNumBk.color = Color.yellow;
            }
        }
    }



    /// <summary>
    /// Opens the settings tab with state SETTING and reloads both sliders from GameR. The labels
    /// here show raw values; the slider callbacks later format them to two decimals.
    /// </summary>
    public void ShowSetting()
    { 
        label.text = "Setting";
        HideAll();
        storeFps1.SetActive(true);
        setFps1.SetActive(true);
        UIAnimation._instance.ShowSetUI();
        GameR.gameState = GameState.SETTING;
        MapFps1.mapScript.HideMap();
       
        sensitivity.value = (GameR.sensitivityValue) * 0.5f - 0.1f;
        
        sensitivityValue.text = "Adjust Sensitivity:" + GameR.sensitivityValue;
        defense.text = "Defense:" + PlayerRManager.player.defense;
        smoothSpeedSlider.value = (GameR.smoothSpeed) * 0.5f - 0.1f;
        smoothSpeedLabel.text = "Smooth Speed:" + GameR.smoothSpeed;
        ShowSelectedTab(4);
        if (GameR.gameStateChanged)
            GameR.gameStateChanged = false;
    }
    public void SensitivityChange()
    {

        // Maps slider value v to (v + 0.1) * 2, so 0 gives 0.2 and 1 gives 2.2.
        GameR.sensitivityValue = (sensitivity.value + 0.1f) * 2;
        sensitivityValue.text = "Adjust Sensitivity:" + GameR.sensitivityValue.ToString("0.00");
    }

    public void SmoothSpeedChange()
    {


        // Same mapping as SensitivityChange: a slider value of 0.5 gives (0.5 + 0.1) * 2 = 1.2.
        GameR.smoothSpeed = (smoothSpeedSlider.value + 0.1f) * 2;
        smoothSpeedLabel.text = "Smooth Speed:" + GameR.smoothSpeed.ToString("0.00");
    }

    /// <summary>
    /// Turns off the store root as well as every sub-panel. Each Show method turns the root back on
    /// before enabling its own panel.
    /// </summary>
    private void HideAll()
    {
        storeFps1.SetActive(false);
        wpFps1.SetActive(false);
        shopFps1.SetActive(false);
        setFps1.SetActive(false);
        mapFps1.SetActive(false);
        rankFps1.SetActive(false);
    }


    /// <summary>
    /// Public entry point to HideAll for other components.
    /// </summary>
    public void HideAlll()
    {
        HideAll();
    }
    private IEnumerator loadScene()
    {
        // The two-second wait gives the loading screen time to show. Activation is then held back,
        // so Unity's load progress stops at 0.9 until CompleteSlider allows it. The PROGRESS state
        // blocks OnClick and is what OnGUI watches.
        yield return new WaitForSeconds(2);

        LScene = "map" + GameR.mapManager.curMapIndex;
        Debug.Log(LScene);
        GameR.async = Application.LoadLevelAsync(LScene);

        GameR.async.allowSceneActivation = false;
        GameR.SetGameState(GameState.PROGRESS);
        yield return GameR.async;
    }

    public UISlider slider;
    /// <summary>
    /// The AI value is kept as an integer from 0 to 100 and the slider as a fraction, so ai 55
    /// gives 0.55.
    /// </summary>
    public void ShowAiAndECount()
    {
        eCount.text = string.Empty + GangsterQModeManager.eCount;
        eAiSlider.value = GangsterQModeManager.ai / 100f;
    }
    public UILabel eCount;
    public UISlider eAiSlider;
    public void AiSliderChange()
    {
        // The cast truncates toward zero: a slider value of 0.557 gives ai 55.
        GangsterQModeManager.ai = (int)(eAiSlider.value * 100);
    }

    /// <summary>
    /// Polls the async load on each GUI pass while in PROGRESS. Once progress reaches 0.9 or the
    /// load is done, the bar is forced full and CompleteSlider runs after 0.1 seconds.
    /// </summary>
    private void OnGUI()
    {
        if (GameR.gameState == GameState.PROGRESS)
        {
            slider.value = GameR.async.progress;
            if (GameR.async.progress >= 0.9f || GameR.async.isDone)
            {
                Invoke("CompleteSlider", 0.1f);
                slider.value = 1.0f;
            }
        }
    }
    /// <summary>
    /// Lets the held scene finish and activate. GameR.async must already have been set by
    /// loadScene.
    /// </summary>
    public void CompleteSlider()
    {
        GameR.async.allowSceneActivation = true;
    }

    public GameObject loadToPlay;
    public UISprite map;
    /// <summary>
    /// Shows the loading screen with the current map's image, which is named like the scene. It
    /// also passes the current sensitivity and smooth speed through GameR's setters before play.
    /// </summary>
    public void ShowProgressUI()
    {
        loadToPlay.SetActive(true);
        GameR.SetSensitivityValue(GameR.sensitivityValue);
        GameR.SetSmoothSpeed(GameR.smoothSpeed);
        map.spriteName = "map" + GameR.mapManager.curMapIndex;
    }

    /// <summary>
    /// Slides the weapon UI away and waits one second for it. It then hides the store and shows the
    /// menu.
    /// </summary>
    private IEnumerator HideWpToMenu()
    {
        UIAnimation._instance.HIdeWpUI();
        yield return new WaitForSeconds(1);
        HideAll();
        MenuFps1.menuScript.ShowMenu(true);
    }
}
