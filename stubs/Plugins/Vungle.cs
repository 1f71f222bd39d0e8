// Stand-in for the Vungle ads plugin: no ad network; it records and prints init and play.
using UnityEngine;

public static class Vungle
{
    public static bool initialized;
    public static int adsPlayed;

    public static void init(string androidAppId, string iosAppId, string windowsAppId)
    {
        initialized = true;
        Debug.Log("Vungle: init " + androidAppId);
    }

    public static void playAd(bool incentivized, string user, int orientation)
    {
        adsPlayed++;
        Debug.Log("Vungle: playAd");
    }
}
