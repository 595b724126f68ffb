/*
 * Switches the four tab panels on and off, and runs the exit to the menu as a coroutine. Each
 * HideXToMenu sets EXIT, hides its panel and waits one second. It then hides the store and opens
 * the menu through StoreFps1.storeScript and MenuFps1.menuScript, which must be set by then.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Shows and hides the content of the store's tabs: weapons, settings, the coin shop and rank.
/// </summary>
public class UIAnimation : MonoBehaviour
{
    public static UIAnimation _instance;
    public GameObject wpUI;
    public GameObject setUI;
    public GameObject coinUI;
    public GameObject rankUI;

    void Awake()
    {
        _instance = this;
    }

    public void ShowWpUI()
    {
        wpUI.SetActive(true);
    }

    public void HIdeWpUI()
    {
        wpUI.SetActive(false);
    }

    public void ShowSetUI()
    {
        setUI.SetActive(true);
    }

    public void HideSetUI()
    {
        setUI.SetActive(false);
    }

    public void ShowCoinUI()
    {
        coinUI.SetActive(true);
    }

    public void HideCoinUI()
    {
        coinUI.SetActive(false);
    }

    public void ShowRankUI()
    {
        rankUI.SetActive(true);
    }

    public void HideRankUI()
    {
        rankUI.SetActive(false);
    }

    /// <summary>
    /// These wrappers return the iterator unstarted, and nothing happens until it is passed to
    /// StartCoroutine.
    /// </summary>
    public IEnumerator HideWpToMenu()
    {
        return HideToMenu(wpUI);
    }

    public IEnumerator HideSetToMenu()
    {
        return HideToMenu(setUI);
    }

    public IEnumerator HideCoinToMenu()
    {
        return HideToMenu(coinUI);
    }

    public IEnumerator HideRankToMenu()
    {
        return HideToMenu(rankUI);
    }

    // The store takes no clicks while it exits.
    private IEnumerator HideToMenu(GameObject ui)
    {
        GameR.SetGameState(GameState.EXIT);
        ui.SetActive(false);
        // Under Engine, this one second is ten frames of 0.1 s each.
        yield return new WaitForSeconds(1);
        StoreFps1.storeScript.HideAlll();
        MenuFps1.menuScript.ShowMenu(true);
    }

    /// <summary>
    /// Hides all four panels and ends in its first step, so StartCoroutine finishes it at once.
    /// </summary>
    public IEnumerator HideOthersUIToLevelUI()
    {
        HIdeWpUI();
        HideSetUI();
        HideCoinUI();
        HideRankUI();
        yield break;
    }
}
