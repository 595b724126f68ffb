/*
 * Keeps the game's shared state in statics: the current GameState, a flag raised by each
 * SetGameState call, the two input settings and the managers read from the save file. Load
 * rebuilds all of them from PlayerPrefs, so it must run after PlayerPrefs.path is set. The
 * sensitivity and smoothing setters write through to PlayerPrefs at once.
 */
using UnityEngine;

public static class GameR
{
    public static GameState gameState = GameState.WEAPON;
    public static bool gameStateChanged;
    public static float sensitivityValue = 1.0f;
    public static float smoothSpeed = 1.0f;
    public static AsyncOperation async;
    public static ModeManager modeManager;
    public static MapManager mapManager;
    public static WeaponManager weaponManager;

    /// <summary>
    /// Reads the saved game into new managers and a new player, as the game's loader does before
    /// the store scene starts.
    /// </summary>
    public static void Load()
    {
        gameState = GameState.WEAPON;
        gameStateChanged = false;
        sensitivityValue = PlayerPrefs.GetFloat("Sensitivity", 1.0f);
        smoothSpeed = PlayerPrefs.GetFloat("SmoothSpeed", 1.0f);
        modeManager = new ModeManager();
        mapManager = new MapManager();
        weaponManager = new WeaponManager();
        // A new PlayerRManager replaces any earlier player, so coins and defense are read again
        // from the file.
        PlayerRManager.player = new PlayerRManager();
    }

    public static void SetGameState(GameState state)
    {
        gameState = state;
        gameStateChanged = true;
    }

    public static void SetSensitivityValue(float value)
    {
        sensitivityValue = value;
        PlayerPrefs.SetFloat("Sensitivity", value);
    }

    public static void SetSmoothSpeed(float value)
    {
        smoothSpeed = value;
        PlayerPrefs.SetFloat("SmoothSpeed", value);
    }
}
