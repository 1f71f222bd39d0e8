// Stand-in for the Vungle ads plugin: no ad network; it prints init and play.
using UnityEngine;

public static class Vungle
{
    public static void init(string androidAppId, string iosAppId, string windowsAppId)
    {
        Debug.Log("Vungle: init " + androidAppId);
    }

    public static void playAd(bool incentivized, string user, int orientation)
    {
        Debug.Log("Vungle: playAd");
    }
}
