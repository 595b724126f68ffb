using UnityEngine;

public class PlayerRManager
{
    public static PlayerRManager player;

    public int coins = PlayerPrefs.GetInt("Coins", 5000);
    public int defense = PlayerPrefs.GetInt("Defense", 0);
    /// <summary>Kills over all levels, written by the level scenes.</summary>
    public int allKillCount = PlayerPrefs.GetInt("AllKillCount", 0);
    /// <summary>The competitive wins of the map that loadCWin last loaded.</summary>
    public int CWin;

    public void setCoins(int value)
    {
        coins = value;
        PlayerPrefs.SetInt("Coins", value);
        if (StoreFps1.storeScript != null)
            StoreFps1.storeScript.updateStoreFps1();
    }

    public void setDefense(int value)
    {
        defense = value;
        PlayerPrefs.SetInt("Defense", value);
    }

    /// <summary>Loads the competitive wins of map (1-based) into CWin.</summary>
    public void loadCWin(int map)
    {
        CWin = PlayerPrefs.GetInt("CWin_" + map, 0);
    }
}
