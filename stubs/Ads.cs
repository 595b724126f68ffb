// Stand-ins for the ad networks (AdMob, Unity Ads, Tapjoy) and for the Android side of the game
// (downloads, quests, achievements, leaderboards): each prints the request it was handed, with its
// values. None shows anything or grants coins.
using System;
using UnityEngine;

public class Ads
{
    public static Ads ads = new Ads();

    /// <summary>Set by the level scenes once the player has played: the saved key HasPlayedGame.</summary>
    public static bool HasPlayedGame { get { return PlayerPrefs.GetInt("HasPlayedGame", 0) == 1; } }

    public void showAllAds()
    {
        Console.WriteLine("Ads: all");
    }

    public void showAdMobInterstitialOnly()
    {
        Console.WriteLine("Ads: AdMob interstitial");
    }
}

public class UnityAds
{
    public static UnityAds unityads = new UnityAds();

    public void ShowRewordAds()
    {
        Console.WriteLine("Ads: Unity rewarded video");
    }
}

public class TapjoyAds
{
    public static TapjoyAds tapJoyAds = new TapjoyAds();

    public void ShowOffer()
    {
        Console.WriteLine("Ads: Tapjoy offer wall");
    }
}

public static class U3dCallAndroid
{
    public static void OpenDownload(string packageName)
    {
        Console.WriteLine("Android: OpenDownload " + packageName);
    }

    public static void showQuests(int killCount)
    {
        Console.WriteLine("Android: showQuests " + killCount);
    }

    public static void ShowAchievementsRequested(int value)
    {
        Console.WriteLine("Android: ShowAchievementsRequested " + value);
    }

    public static void ShowLeaderboardsRequested(int score, int board)
    {
        Console.WriteLine("Android: ShowLeaderboardsRequested " + score + " board " + board);
    }
}
