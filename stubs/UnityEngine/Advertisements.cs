// Stand-in for Unity Ads (UnityEngine.Advertisements). No ad network: once initialized online a
// blank placeholder ad is ready for every placement; offline nothing is ready. Show reports
// ShowResult.Finished to the callback.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        static bool initialized;

        public static void Initialize(string gameId, bool testMode)
        {
            initialized = true;
            Debug.Log("UnityAds: initialized " + gameId);
        }

        public static bool IsReady() { return IsReady(null); }

        public static bool IsReady(string placementId)
        {
            return initialized && Application.internetReachability != NetworkReachability.NotReachable;
        }

        public static void Show(string placementId) { Show(placementId, null); }

        public static void Show(string placementId, ShowOptions options)
        {
            if (!IsReady(placementId))
            {
                if (options != null && options.resultCallback != null) options.resultCallback(ShowResult.Failed);
                return;
            }
            Debug.Log("UnityAds: showing " + placementId);
            if (options != null && options.resultCallback != null) options.resultCallback(ShowResult.Finished);
        }
    }
}
