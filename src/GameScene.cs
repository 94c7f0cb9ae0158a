/*
 * Hides the bottom banner ad while this object exists, then clears Settings.onGame and restores
 * the banner when it is destroyed.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameScene : MonoBehaviour {
    // Use this for initialization
    void Start()
    {
	    Debug.Log("Start " + Settings.onGame);
        AdSDK.SetBannerVisible(false, AdSDK.BannerAlignment.BOTTOM);
    }
    void OnDestroy()
    {
        // Cleared before the log call, so the destroy message reports false.
        Settings.onGame = false;

	    Debug.Log("Destroy " + Settings.onGame);
        AdSDK.SetBannerVisible(true, AdSDK.BannerAlignment.BOTTOM);
    }
}
