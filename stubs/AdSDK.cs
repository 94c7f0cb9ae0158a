// Stand-in for the ad SDK, not the SDK itself: no ads are shown here; each banner and
// fullscreen call is reported on the output, and Finish quits the application.
using System;
using UnityEngine;

public static class AdSDK
{
    public enum BannerAlignment { TOP, BOTTOM }

    public static void SetBannerVisible(bool visible, BannerAlignment alignment)
    {
        Console.WriteLine("AdSDK: " + alignment + " banner " + (visible ? "shown" : "hidden"));
    }

    public static void SetBannerVisible(bool visible, bool top, int width, int height)
    {
        Console.WriteLine("AdSDK: " + (top ? "TOP" : "BOTTOM") + " banner " + width + "x" + height + " " + (visible ? "shown" : "hidden"));
    }

    public static void ShowFullscreen()
    {
        Console.WriteLine("AdSDK: fullscreen ad");
    }

    public static void Finish()
    {
        Console.WriteLine("AdSDK: finish");
        Application.Quit();
    }
}
