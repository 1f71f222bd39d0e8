/*
 * Initializes Unity Ads. After 2.33 seconds it requests an AdMob interstitial if no Unity ad is
 * ready or Manager.isFirstTry is "yes". Rewarded videos report through HandleShowResult, which
 * grants credit only on Finished. Game-over videos fall back to Vungle when unavailable.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class UnityAds : MonoBehaviour
{
    public static UnityAds instance;
    public bool CAN_UNITY_ADS;
    /// <summary>
    /// Shared options whose callback grants the reward; only showRewardVideoAds passes them, so
    /// game-over videos give no reward.
    /// </summary>
    private ShowOptions options = new ShowOptions();

    void Start()
    {
        instance = FindObjectOfType(typeof(UnityAds)) as UnityAds;
        Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID", false);
        options.resultCallback = HandleShowResult;
        // The delay gives initialization time before readiness is checked.
        Invoke("checkIfCanUnityAds", 2.33f);
    }

    public void checkIfCanUnityAds()
    {
        if (!Advertisement.IsReady() || Manager.instance.isFirstTry == "yes")
        {
            GameVars.instance.adMob.requestInterAds();
        }
    }

    public bool adsIsReady()
    {
        return Advertisement.IsReady();
    }

    public void showRewardVideoAds()
    {
        if (Advertisement.IsReady("rewardedVideo"))
        {
            Advertisement.Show("rewardedVideo", options);
        }
        // Printed whether or not an ad was shown.
        print("show reward ads...");
    }

    public void showUnityAds()
    {
        if (!Manager.instance.GAME_HAS_ADS)
        {
            return;
        }
        
        if (Advertisement.IsReady("gameOverVid"))
        {
            Advertisement.Show("gameOverVid");
        }
        else
        {
            VungleAds.instance.showVungleAds();
        }
    }

    /// <summary>
    /// Skipped and Failed results are only logged and give no credit.
    /// </summary>
    void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                Debug.Log("Video completed. User rewarded  credits.");
                ShopManager.instance.showplusBadge();
                break;
            case ShowResult.Skipped:
                Debug.LogWarning("Video was skipped.");
                break;
            case ShowResult.Failed:
                Debug.LogError("Video failed to show.");
                break;
        }
    }


    void Update()
    {

    }
}
