/*
 * Checks the store scene end to end through the example's own input. `Start` writes the given
 * key=value lines to a fresh temp file, points console output at a private writer and builds the
 * scene from that file. `Run` then feeds text commands such as clicks, slides, typing and "show",
 * and the helpers read labels, sprites, slot colours and stars back from the scene's transform
 * tree. Sounds, ads and Android calls are checked by counting or searching the captured console
 * text. The saved file itself is reread to see what a click persisted.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test builds the example's store scene on a saved file of its own and clicks as the example does.
public class StoreTests
{
    /// <summary>
    /// xUnit makes a new instance per test, so each test starts with empty output; a second `Start`
    /// in one test keeps appending to the same writer.
    /// </summary>
    private readonly StringWriter output = new StringWriter();
    private string save;
    private StoreScene scene;

    private StoreFps1 S { get { return scene.store; } }

    /// <summary>
    /// Every saved string becomes one line of the save file, and with none the file is empty, which
    /// the tests treat as defaults; for example, `WeaponTab` expects 5000 coins.
    /// </summary>
    private void Start(params string[] saved)
    {
        save = Path.GetTempFileName();
        File.WriteAllLines(save, saved);
        // Redirecting before `Build` also captures anything the scene prints while it is being
        // built.
        Console.SetOut(output);
        // Android is the platform the ad, quest and coin tests expect; the editor coin test
        // changes it afterwards.
        Application.platform = RuntimePlatform.Android;
        scene = StoreScene.Build(save);
    }

    private void Run(params string[] lines)
    {
        foreach (string line in lines)
            scene.Run(line);
    }

    private string Text(Transform parent, string path)
    {
        // Throws if the path is missing, which fails the test rather than returning empty text.
        return parent.FindChild(path).GetComponent<UILabel>().text;
    }

    private Color Slot(int slot)
    {
        // Slots are named from 1, so Slot(1) is the first level shown on the current page.
        return S.level.FindChild("Level" + slot + "/Background").GetComponent<UISprite>().color;
    }

    private bool Star(int slot, int star)
    {
        return S.level.FindChild("Level" + slot + "/Stars" + star).gameObject.activeSelf;
    }

    private int Count(string text)
    {
        // Escaping makes text such as "Ads: all" match literally, and the count covers everything
        // printed since `Start`.
        return Regex.Matches(output.ToString(), Regex.Escape(text)).Count;
    }

    [Fact]
    public void OpenStoreSetsSlidersFromSavedSettingsAndShowsCoins()
    {
        Start("Sensitivity=1.6", "Coins=1234");
        // The saved sensitivity of 1.6 is expected to show as slider 0.7, while the smoothing
        // slider, with nothing saved, shows 0.4.
        Assert.Equal(0.7f, S.sensitivity.value, 3);
        Assert.Equal(0.4f, S.smoothSpeedSlider.value, 3);
        Assert.Equal("1234", S.coins.text);
        Assert.True(S.storeFps1.activeSelf);
        Assert.False(S.wpFps1.activeSelf);
    }

    [Fact]
    public void WeaponTabShowsTheOwnedWeaponAndTheList()
    {
        Start();
        Run("click weaponBtn");
        Assert.Equal("Weapon", S.label.text);
        Assert.Equal("AK47", S.wpName.text);
        Assert.Equal("AK47", S.weapon.spriteName);
        Assert.Equal("100", S.clipPrice.text);
        Assert.True(S.equip.activeSelf);
        Assert.False(S.buyBtn.activeSelf);
        Assert.Equal("3000", Text(S.wpList[1], "Price/Price"));
        Assert.False(S.wpList[0].FindChild("Price").gameObject.activeSelf);
        Assert.True(S.wpList[0].FindChild("lock").gameObject.activeSelf);
        Assert.Equal("5000", S.coins.text);
    }

    [Fact]
    public void ChoosingAWeaponShowsItWithItsPrice()
    {
        Start();
        Run("click WeaponW3");
        Assert.Equal("M249", S.wpName.text);
        Assert.Equal("6000", S.price.text);
        Assert.True(S.buyBtn.activeSelf);
        Assert.False(S.equipBtn.activeSelf);
        Assert.True(S.wpList[2].FindChild("lock").gameObject.activeSelf);
        Assert.False(S.wpList[0].FindChild("lock").gameObject.activeSelf);
    }

    [Fact]
    public void BuyingAWeaponOwnsAndEquipsItOnlyWhenTheCoinsPay()
    {
        Start();
        // With 5000 default coins, buying `WeaponW2` at 3000 leaves 2000, and then `WeaponW3` at
        // 6000 is refused, so the buy button stays.
        Run("click WeaponW2", "click BuyBtn");
        Assert.Equal("2000", S.coins.text);
        Assert.True(S.equip.activeSelf);
        Run("click WeaponW3", "click BuyBtn");
        Assert.Equal("2000", S.coins.text);
        Assert.True(S.buyBtn.activeSelf);
        // The purchase is saved: a new start reads it back.
        Start(File.ReadAllLines(save));
        Run("click WeaponW2");
        Assert.True(S.equip.activeSelf);
        Assert.Equal("2000", S.coins.text);
    }

    [Fact]
    public void ClipsNeedTheWeaponAndAreBoughtAsFarAsTheCoinsPay()
    {
        Start("Coins=50");
        // Clips for an unowned weapon are refused with a message; for the owned first weapon, 50
        // coins become 10 and clips reach 7.
        Run("click WeaponW2", "click BuyClipBtn");
        Assert.Equal(GameStringR.cantBuyBullet, ShowMessage.msg.label.text);
        Run("click WeaponW1", "click BuyClipBtn");
        Assert.Equal("7", S.clips.text);
        Assert.Equal("10", S.coins.text);
        // With 10 coins left the next clip purchase changes nothing and plays no sound, so
        // BuyBullet is counted once.
        Run("click BuyClipBtn");
        Assert.Equal("7", S.clips.text);
        Assert.Equal(1, Count("Sound: BuyBullet"));
    }

    [Fact]
    public void EquippingAWeaponShowsItEquipped()
    {
        Start("WeaponActive_M4A1=1");
        Run("click WeaponW2");
        Assert.True(S.equipBtn.activeSelf);
        Run("click EquipBtn");
        Assert.True(S.equip.activeSelf);
        Assert.False(S.equipBtn.activeSelf);
        Assert.Contains("EquipedGun=1", File.ReadAllText(save));
    }

    [Fact]
    public void ShopTabShowsTitleAndCoins()
    {
        Start("Coins=77");
        Run("click weaponBtn", "click ShopBtn");
        Assert.Equal("Shop", S.label.text);
        Assert.True(S.shopFps1.activeSelf);
        Assert.False(S.wpFps1.activeSelf);
        Run("click weaponBtn", "click CoinsBtn");
        Assert.True(S.shopFps1.activeSelf);
        Assert.Equal("77", S.coins.text);
    }

    [Fact]
    public void SettingSlidersSetTheValuesThatALevelStartSaves()
    {
        Start();
        Run("click SettingBtn");
        Assert.Equal("Adjust Sensitivity:1", S.sensitivityValue.text);
        Assert.Equal("Defense:0", S.defense.text);
        // Slider 0.9 is expected to read as sensitivity 2.00 and 0.65 as smooth speed 1.50, but
        // nothing is written until a level starts.
        Run("slide sensitivity 0.9", "slide smooth 0.65");
        Assert.Equal("Adjust Sensitivity:2.00", S.sensitivityValue.text);
        Assert.Equal("Smooth Speed:1.50", S.smoothSpeedLabel.text);
        Assert.DoesNotContain("Sensitivity", File.ReadAllText(save));
        Run("click PlayBtn1");
        Assert.Contains("Sensitivity=2", File.ReadAllText(save));
        Assert.Contains("SmoothSpeed=1.5", File.ReadAllText(save));
    }

    [Fact]
    public void UpgradeBuysDefenseUpToTheCoins()
    {
        Start("Coins=20");
        // Typing 0 upgrades nothing; typing 30 with 20 coins buys only 20 defense and empties the
        // coins.
        Run("click SettingBtn", "type 0", "click Upgrade");
        Assert.Equal(20, PlayerRManager.player.coins);
        Run("type 30", "click Upgrade");
        Assert.Equal("Defense:20", S.defense.text);
        Assert.Equal(0, PlayerRManager.player.coins);
        Assert.Equal("0", S.coins.text);
    }

    [Fact]
    public void RankTabShowsTheLevelsReached()
    {
        Start("Level_LevelMode_2=7", "Level_BreakBomb_3=4", "Level_ZombieMode_4=9");
        Run("click rankBtn");
        Assert.Equal("Rank", S.label.text);
        Assert.Equal("7", S.levelModes[1].text);
        Assert.Equal("4", S.hostageModes[2].text);
        Assert.Equal("9", S.customModes[3].text);
        Assert.Equal("1", S.levelModes[0].text);
    }

    [Fact]
    public void LevelChoiceShowsMapsAndSlotsWithStarsAndSelection()
    {
        Start("Level_LevelMode_1=3", "Stars_LevelMode_1_2=2");
        // A saved level of 3 on map 1 gives slots 1–2 green, slot 3 yellow as current and slot 4
        // white; slot 2 lights exactly two stars from Stars_LevelMode_1_2=2.
        Run("click ShopBtn", "click PlayBtn");
        Assert.False(scene.root.FindChild("Store/Shop/Content").gameObject.activeSelf);
        Assert.Equal("CHOOSE MISSION", S.modeDesc.text);
        Assert.True(S.selectModes[1].gameObject.activeSelf);
        Assert.True(S.maps[0].gameObject.activeSelf);
        Assert.False(S.maps[1].gameObject.activeSelf);
        // The third map's lock shows 2000 coins, while the second map has no coin lock at all.
        Assert.Equal("2000", Text(S.maps[2].parent, "lock COIN/Result"));
        Assert.False(S.maps[1].parent.FindChild("lock COIN").gameObject.activeSelf);
        Assert.Equal(Color.green, Slot(1));
        Assert.False(Star(1, 1));
        Assert.True(Star(2, 2));
        Assert.False(Star(2, 3));
        Assert.Equal(Color.yellow, Slot(3));
        Assert.Equal(Color.white, Slot(4));
    }

    [Fact]
    public void LockedMapIsBoughtWhenTheCoinsPayElseLeftLocked()
    {
        Start("Coins=2500");
        // 2500 coins pay the 2000 for mission03, leaving 500, so mission04 is unaffordable and the
        // map index stays at 3.
        Run("click LevelBtn", "click mission02");
        Assert.True(S.maps[1].gameObject.activeSelf);
        Run("click mission03");
        Assert.Equal(3, GameR.mapManager.curMapIndex);
        Assert.Equal("500", S.coins.text);
        Assert.False(S.maps[2].parent.FindChild("lock COIN").gameObject.activeSelf);
        Run("click mission04");
        Assert.Equal(3, GameR.mapManager.curMapIndex);
        Assert.False(GameR.mapManager.GetMapByIndex(3).active);
    }

    [Fact]
    public void ModeButtonsSetTheirModes()
    {
        Start();
        // Each button is expected to set the mode named here, even where the button name reads
        // differently.
        Run("click 03RescueHostageBtn");
        Assert.Equal(GameMode.BreakBomb, GameR.modeManager.curMode);
        Assert.True(S.selectModes[2].gameObject.activeSelf);
        Run("click 01CompetitiveBtn");
        Assert.Equal(GameMode.ZombieMode, GameR.modeManager.curMode);
        Assert.True(S.selectModes[0].gameObject.activeSelf);
        Run("click 02BreakBombBtn");
        Assert.Equal(GameMode.LevelMode, GameR.modeManager.curMode);
    }

    [Fact]
    public void LevelPagesShowTheNextSixteenAndStopAtTheFirst()
    {
        Start("Level_LevelMode_1=20");
        // With level 20 reached, the next page starts at 17, so slot 4 is the current level 20 and
        // slot 5 is still locked.
        Run("click LevelBtn", "click NextBtn");
        Assert.Equal("17", Text(S.level, "Level1/Num1"));
        Assert.Equal(Color.yellow, Slot(4));
        Assert.Equal(Color.white, Slot(5));
        // The second PreBtn click stays on the first page, so slot 16 is level 16 and still green;
        // three click sounds are expected in total.
        Run("click PreBtn", "click PreBtn");
        Assert.Equal("1", Text(S.level, "Level1/Num1"));
        Assert.Equal(Color.green, Slot(16));
        Assert.Equal(3, Count("Sound: ButtonClick"));
    }

    [Fact]
    public void CompetitiveSettingsCountEnemiesDownToTwoAndSetTheAi()
    {
        Start("CurMode=3");
        Run("click LevelBtn");
        Assert.True(S.gangsterAndAiSet.gameObject.activeSelf);
        Assert.False(S.level.gameObject.activeSelf);
        int count = GangsterQModeManager.eCount;
        // Add raises the count by one; the loop then presses Reduce enough times to reach zero,
        // but the count stops at 2.
        Run("click Add");
        Assert.Equal((count + 1).ToString(), S.eCount.text);
        for (int i = 0; i <= count; i++)
            Run("click Reduce");
        Assert.Equal("2", S.eCount.text);
        // The AI slider value 0.557 is expected to become the whole number 55.
        Run("slide ai 0.557");
        Assert.Equal(55, GangsterQModeManager.ai);
    }

    [Fact]
    public void StartingALevelShowsAdsAndTheLoadingMapThenLoadsItsScene()
    {
        Start("Level_LevelMode_2=3", "CurMap=2");
        Run("click LevelBtn", "click Level2");
        Assert.Equal(2, LevelModeManager.curSelectLevel);
        Assert.False(S.storeFps1.activeSelf);
        Assert.True(S.loadToPlay.activeSelf);
        Assert.Equal("map2", S.map.spriteName);
        Assert.Contains("Ads: AdMob interstitial", output.ToString());
        Assert.Equal("map2", Application.loadedLevelName);
    }

    [Fact]
    public void LockedLevelClickedKeepsTheSelectionAndStartsNothing()
    {
        Start("Level_LevelMode_1=3");
        // A level above the reached level 3 is ignored, so the selection, state and ads stay as
        // they were.
        Run("click LevelBtn", "click Level9");
        Assert.Equal(3, LevelModeManager.curSelectLevel);
        Assert.False(S.loadToPlay.activeSelf);
        Assert.Equal(GameState.LEVEL, GameR.gameState);
        Assert.DoesNotContain("Ads:", output.ToString());
    }

    [Fact]
    public void LevelLoadIsHeldAtNineTenthsUntilActivationAndStartsOnce()
    {
        Start("HasPlayedGame=1");
        // The second `PlayBtn1` click must not start a second load, as "Scene loaded: map1" is
        // later counted once.
        scene.Click("PlayBtn1");
        scene.Click("PlayBtn1");
        // After 22 frames the load is expected to wait at 0.9 progress with the slider full until
        // something lets it finish.
        for (int i = 0; i < 22; i++)
            Engine.Frame();
        Assert.Equal(GameState.PROGRESS, GameR.gameState);
        Assert.Equal(0.9f, GameR.async.progress);
        Assert.False(GameR.async.isDone);
        Assert.Equal(1f, S.slider.value);
        // While the load is in progress, tab buttons do nothing.
        scene.Click("weaponBtn");
        Assert.False(S.storeFps1.activeSelf);
        // "show" lets the held load complete; the ads are counted twice, and lines ending in
        // "map1" appear exactly twice.
        Run("show");
        Assert.True(GameR.async.isDone);
        Assert.Equal(1, Count("Scene loaded: map1"));
        Assert.Equal(2, Count("Ads: all"));
        Assert.Equal(1, Count("map1" + Environment.NewLine) - 1);
    }

    [Fact]
    public void BreakBombAndHostageRescueOpenTheLevelInfo()
    {
        Start("CurMode=2");
        Run("click PlayBtn1");
        Assert.True(scene.root.FindChild("LevelInfo").gameObject.activeSelf);
        Assert.False(S.loadToPlay.activeSelf);
        // A second `Start` rebuilds the scene on a new file, so mode 1 is tested from a clean
        // store.
        Start("CurMode=1");
        Run("click LevelBtn", "click Level1");
        Assert.True(scene.root.FindChild("LevelInfo").gameObject.activeSelf);
    }

    [Fact]
    public void ExitGoesToTheMenuFromATabAndBackFromLevelChoice()
    {
        Start();
        // Exit from level choice goes back to the tab that was open before.
        Run("click ShopBtn", "click LevelBtn", "click ExitBtn");
        Assert.Equal("Shop", S.label.text);
        Assert.True(S.shopFps1.activeSelf);
        // Exit from a tab sets the EXIT state; clicks made before "show" are ignored, and
        // afterwards the menu is shown instead of the store.
        scene.Click("ExitBtn");
        Assert.Equal(GameState.EXIT, GameR.gameState);
        scene.Click("rankBtn");
        Assert.False(S.rankFps1.activeSelf);
        Run("show");
        Assert.False(S.storeFps1.activeSelf);
        Assert.True(scene.root.FindChild("Menu").gameObject.activeSelf);
        Run("click weaponBtn");
        Assert.False(S.storeFps1.activeSelf);
    }

    [Fact]
    public void AchievementsHandOnTheHighestOfWinsAndLevelsOverFiveMaps()
    {
        Start("CWin_2=25", "Level_HostageRescue_5=6", "Level_ZombieMode_6=50");
        Run("click ACBtn");
        // From these saved wins and levels, the Android achievement call is expected with the
        // value 7.
        Assert.Contains("Android: ShowAchievementsRequested 7", output.ToString());
    }

    [Fact]
    public void LeaderboardsHandOnTheMapsLevelsWithTheirBoards()
    {
        Start("Level_LevelMode_3=4", "Level_ZombieMode_3=5", "Level_BreakBomb_3=6");
        Run("click Map3/Map1Mode1", "click Map3/Map1Mode2", "click Map3/Map1Mode3");
        // On map 3 the three modes pass their levels with boards 3, 9 and 15, six apart in each
        // case.
        Assert.Contains("ShowLeaderboardsRequested 4 board 3", output.ToString());
        Assert.Contains("ShowLeaderboardsRequested 5 board 9", output.ToString());
        Assert.Contains("ShowLeaderboardsRequested 6 board 15", output.ToString());
    }

    [Fact]
    public void QuestsHandOnTheKillCount()
    {
        Start("AllKillCount=42");
        Run("click Task");
        Assert.Contains("Android: showQuests 42", output.ToString());
    }

    [Fact]
    public void AdsAndOffersAreRequestedAndEditorCoinsStayInTheEditor()
    {
        Start();
        Run("click GetFreeCoinsBtn", "click WatchVideoCoinsBtn", "click FreeCoinsBtn", "click Game1");
        Assert.Equal(2, Count("Ads: Unity rewarded video"));
        Assert.Contains("Ads: Tapjoy offer wall", output.ToString());
        Assert.Contains("Android: OpenDownload", output.ToString());
        // On Android the free-coins button only requests an offer and leaves the 5000 coins.
        Assert.Equal(5000, PlayerRManager.player.coins);
        Application.platform = RuntimePlatform.WindowsEditor;
        Run("click FreeCoinsBtn");
        // In the editor the same button adds 10,000,000 coins directly; four click sounds are
        // counted across these clicks.
        Assert.Equal(10005000, PlayerRManager.player.coins);
        Assert.Equal(4, Count("Sound: ButtonClick"));
    }

    [Fact]
    public void ClicksPlayTheClickSoundAndBuyAndEquipTheirOwn()
    {
        Start("Coins=3000");
        Run("click weaponBtn");
        Assert.Equal(1, Count("Sound: ButtonClick"));
        // Buying and equipping play their own sounds in place of the click sound, so only the two
        // weapon-choice clicks add click sounds, giving 3.
        Run("click WeaponW2", "click BuyBtn", "click WeaponW1", "click EquipBtn");
        Assert.Equal(3, Count("Sound: ButtonClick"));
        Assert.Equal(1, Count("Sound: BuyBullet"));
        Assert.Equal(1, Count("Sound: Equip"));
    }
}
