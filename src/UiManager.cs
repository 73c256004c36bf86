/*
 * Holds the scene's UI panels, shows a start panel when the scene begins, and keeps a money
 * counter in sync with its on-screen label. A coroutine shows the loading-ad panel and hides it
 * after a pause.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;


[System.Serializable]
public class ClassUiPanels
{
    public GameObject PnlMainMenu;
    public GameObject PnlLevelSelection;
    public GameObject PnlGamePlay;
    public GameObject PnlLoadingAd;
}

public class UiManager : GenericSingleton<UiManager>
{
    public ClassUiPanels ClsUiPanels;
    public GameObject StartShowPanel;
    public EnumAdTypes EnumAdType;

    /// <summary>
    /// Cached and reused by DisplayAdAfterDelay, which yields both in turn, so the ad panel stays
    /// up 2 + 0.5 = 2.5 seconds.
    /// </summary>
    WaitForSeconds DelayBeforeAdDisplay = new WaitForSeconds(2f);
    WaitForSeconds AdPnlHideDelay = new WaitForSeconds(.5f);
    float timerDelayAdDisplay;
    public Text TxtMoney;
    public int Money;

    void Start()
    {
        StartShowPanel.SetActive(true);
    }


    public void FncBtnPress(Transform btn)
    {
       
    }
    public void FncHidePnlAd()
    {
        ClsUiPanels.PnlLoadingAd.SetActive(false);
    }
    void CustomTimer()
    {
        if (timerDelayAdDisplay > 0)
        {
            timerDelayAdDisplay -= Time.deltaTime;

            // Clamps overshoot: 0.01 left minus a 0.016 frame gives -0.006, reset to 0.
            if (timerDelayAdDisplay <= 0)
            {
                timerDelayAdDisplay = 0;
            }
        }
    }

    IEnumerator DisplayAdAfterDelay()
    {
        ClsUiPanels.PnlLoadingAd.SetActive(true);
        yield return DelayBeforeAdDisplay;
        yield return AdPnlHideDelay;
        ClsUiPanels.PnlLoadingAd.SetActive(false);
    }
    public void FncIncreaseMoney(string adNetworkUsed)
    {
        // Adds a fixed 10 whatever adNetworkUsed holds.
        Money += 10;
        TxtMoney.text = Money.ToString();
    }
}
