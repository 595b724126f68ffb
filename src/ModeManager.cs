using UnityEngine;

/// <summary>
/// The current mode, and the progress the level scenes save: the highest level reached in a mode
/// on a map (Level_LevelMode_1 for map 1) and each level's stars (Stars_LevelMode_1_5 for level 5).
/// Maps are 0-based here and 1-based in the keys.
/// </summary>
public class ModeManager
{
    public GameMode curMode = (GameMode)PlayerPrefs.GetInt("CurMode", (int)GameMode.LevelMode);

    public void setCurMode(GameMode mode)
    {
        curMode = mode;
        PlayerPrefs.SetInt("CurMode", (int)mode);
    }

    public int getLevelModeLevel(int map)
    {
        return getModeLevel(GameMode.LevelMode, map);
    }

    public int getBombBreakModeLevel(int map)
    {
        return getModeLevel(GameMode.BreakBomb, map);
    }

    public int getHostageRescueModeLevel(int map)
    {
        return getModeLevel(GameMode.HostageRescue, map);
    }

    public int getZombieModeLevel(int map)
    {
        return getModeLevel(GameMode.ZombieMode, map);
    }

    public int getStars(GameMode mode, int map, int level)
    {
        return PlayerPrefs.GetInt("Stars_" + mode + "_" + (map + 1) + "_" + level, 0);
    }

    // Level 1 is always open.
    private int getModeLevel(GameMode mode, int map)
    {
        return PlayerPrefs.GetInt("Level_" + mode + "_" + (map + 1), 1);
    }
}
