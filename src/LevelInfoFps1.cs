using UnityEngine;

/// <summary>
/// The level-info panel that BreakBomb and HostageRescue open instead of loading the level.
/// </summary>
public class LevelInfoFps1 : MonoBehaviour
{
    public static LevelInfoFps1 levelInfoFps1;
    public GameObject panel;

    void Awake()
    {
        levelInfoFps1 = this;
    }

    public void ShowLevelInfo(bool show)
    {
        panel.SetActive(show);
    }
}
