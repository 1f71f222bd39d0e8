// Stand-in for the rest of the Google Mobile Ads plugin. No ad network: offline a load fails with
// its failed event; online it loads a blank placeholder ad and raises the loaded event. Show
// raises the opening and closed events (a rewarded video also reports its reward).
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message { get; set; }
    }

    public class Reward : EventArgs
    {
        public string Type { get; set; }
        public double Amount { get; set; }
    }

    public class CustomNativeEventArgs : EventArgs { }

    public class AdSize
    {
        public static readonly AdSize SmartBanner = new AdSize();
    }

    public class AdRequest
    {
        public class Builder
        {
            readonly AdRequest request = new AdRequest();

            /// <summary>
            /// The builder methods ignore their arguments here; the plugin's builder stores
            /// keywords, targeting and extras in the request.
            /// </summary>
            public Builder AddKeyword(string keyword) { return this; }
            public Builder SetGender(Gender gender) { return this; }
            public Builder SetBirthday(DateTime birthday) { return this; }
            public Builder TagForChildDirectedTreatment(bool tag) { return this; }
            public Builder AddExtra(string key, string value) { return this; }
            public AdRequest Build() { return request; }
        }
    }

    /// <summary>What the three ad kinds share: loading and the plugin's events.</summary>
    public class PlaceholderAd
    {
        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<EventArgs> OnAdOpening;
        public event EventHandler<EventArgs> OnAdClosed;
        public event EventHandler<EventArgs> OnAdLeavingApplication;
        protected bool loaded;

        public void LoadAd(AdRequest request)
        {
            loaded = Application.internetReachability != NetworkReachability.NotReachable;
            if (loaded) OnAdLoaded?.Invoke(this, EventArgs.Empty);
            else OnAdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs { Message = "No internet connection" });
        }

        public bool IsLoaded() { return loaded; }

        protected void Open() { OnAdOpening?.Invoke(this, EventArgs.Empty); }

        protected void Close()
        {
            loaded = false;
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }
    }

    public class BannerView : PlaceholderAd
    {
        public BannerView(string adUnitId, AdSize adSize, AdPosition position) { }

        public void Show() { if (loaded) Debug.Log("AdMob: banner shown"); }

        public void Hide() { Debug.Log("AdMob: banner hidden"); }
    }

    public class InterstitialAd : PlaceholderAd
    {
        public InterstitialAd(string adUnitId) { }

        public void Show()
        {
            if (!loaded) return;
            Debug.Log("AdMob: interstitial shown");
            Open();
            // Closed follows at once here; in the plugin it comes only when the user dismisses the
            // ad.
            Close();
        }
    }

    public class RewardBasedVideoAd : PlaceholderAd
    {
        public static RewardBasedVideoAd Instance { get; } = new RewardBasedVideoAd();
        public event EventHandler<EventArgs> OnAdStarted;
        public event EventHandler<Reward> OnAdRewarded;

        public void LoadAd(AdRequest request, string adUnitId) { LoadAd(request); }

        public void Show()
        {
            if (!loaded) return;
            Open();
            OnAdStarted?.Invoke(this, EventArgs.Empty);
            // The reward here is always type coins, amount 1; the plugin reports the reward set
            // for the ad unit.
            OnAdRewarded?.Invoke(this, new Reward { Type = "coins", Amount = 1 });
            Close();
        }
    }
}
