/*
 * Shows or hides the menu panel, and showing it also switches GameR to MENU. Awake publishes the
 * instance in menuScript.
 */
using UnityEngine;

public class MenuFps1 : MonoBehaviour
{
    public static MenuFps1 menuScript;
    public GameObject menu;

    void Awake()
    {
        menuScript = this;
    }

    public void ShowMenu(bool show)
    {
        menu.SetActive(show);
        if (show)
            GameR.SetGameState(GameState.MENU);
    }
}
