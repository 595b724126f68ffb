using UnityEngine;

public class MapManager
{
    // Maps 1 and 2 are open; the others are bought in the level choice.
    private MapR[] maps = new MapR[]
    {
        new MapR("mission01", 0),
        new MapR("mission02", 0),
        new MapR("mission03", 2000),
        new MapR("mission04", 3000),
        new MapR("mission05", 4000),
        new MapR("mission06", 5000)
    };
    /// <summary>1-based.</summary>
    public int curMapIndex = PlayerPrefs.GetInt("CurMap", 1);

    public void SetCurMapIndex(int index)
    {
        curMapIndex = index;
        PlayerPrefs.SetInt("CurMap", index);
    }

    public MapR GetMapByIndex(int index)
    {
        return maps[index];
    }
}
