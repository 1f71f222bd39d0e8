/*
 * Initializes Vungle 0.5 seconds after Start and plays an ad on request, both only when
 * lorravelTools.checkInternet passes and the game has ads. UnityAds and the AdMob script call
 * showVungleAds when their own ads are not ready.
 */
using UnityEngine;


public class VungleAds : MonoBehaviour
{
    public static VungleAds instance;

    void Start()
    {
        instance = FindObjectOfType(typeof(VungleAds)) as VungleAds;
        
        Invoke("INITIALIZE", 0.5f);
    }

    void INITIALIZE()
    {
        if (!lorravelTools.checkInternet() || !Manager.instance.GAME_HAS_ADS)
        {
           return;  
        }

        Vungle.init("YOUR_VUNGLE_ANDROID_APP_ID", "Test_iOS", "vungleTest");
    }

    public void showVungleAds()
    {
        if (!lorravelTools.checkInternet() || !Manager.instance.GAME_HAS_ADS)
        {
            return;
        }

        Vungle.playAd(false, string.Empty, 6);
        print("SHOW VUNGLE ADS...");
    }

    void Update()
    {

    }



}
