/*
 * Per-pop-up settings and events read by PopapManager; on opening, the pop-up picks its ad banner.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopapObject : MonoBehaviour {

    
    public Button closeBtn;
    public bool fromRes;
    public bool showTopBanner;
    public bool showBotBanner = true;
    public OnEvent onClosed;
    public OnEvent onOpened;
    public OnEvent onFirstOpened;

    int width = 320;
    int height = 50;

    void ShowTopBanner()
    {
        // The top banner wins over the bottom one; with neither flag set, the banner is hidden.
        if (showTopBanner)
        {
            Debug.Log("Show TOP");
            AdSDK.SetBannerVisible(true, true, width, height);
        }
        else if (showBotBanner)
        {
            Debug.Log("Show BOT");
            AdSDK.SetBannerVisible(true, false, width, height);
        }
        else
        {
            AdSDK.SetBannerVisible(false, false, width, height);
        }
    }

    void Awake()
    {
        // Hooked in Awake so it runs on the first opening and again whenever the pop-up returns to
        // the top.
        onOpened += ShowTopBanner;
        onFirstOpened += ShowTopBanner;
    }

    public delegate void OnEvent();
}
