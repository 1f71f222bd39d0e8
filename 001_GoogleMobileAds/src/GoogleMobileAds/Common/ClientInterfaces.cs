/*
 * Declares the internal client contracts behind the ad API. Banner and native express clients
 * share one lifecycle (create with unit id, size and anchor position, then load, show, hide and
 * destroy) and the same five ad events. The ad loader reports either a failure or a loaded custom
 * native template through events. The template client reads text and image assets by key, and
 * records impressions and clicks.
 */
namespace GoogleMobileAds.Common
{
    using GoogleMobileAds.Api;
    using System;

    internal interface IAdLoaderClient
    {
        /// <summary>
        /// LoadAd returns void, so the outcome arrives only through one of these two events.
        /// </summary>
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

      event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

        void LoadAd(AdRequest request);
    }

    internal interface IBannerClient
    {
        event EventHandler<EventArgs> OnAdClosed;

        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        event EventHandler<EventArgs> OnAdLeavingApplication;

        event EventHandler<EventArgs> OnAdLoaded;

        event EventHandler<EventArgs> OnAdOpening;

        /// <summary>
        /// The unit id, size and anchor position are fixed when the view is created. The other view
        /// methods take no placement arguments.
        /// </summary>
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);
        void DestroyBannerView();
        void HideBannerView();
        void LoadAd(AdRequest request);
        void ShowBannerView();
    }

    internal interface ICustomNativeTemplateClient
    {
        System.Collections.Generic.List<string> GetAvailableAssetNames();
        byte[] GetImageByteArray(string key);
        string GetTemplateId();
        string GetText(string key);
        void PerformClick(string assetName);
        void RecordImpression();
    }

    /// <summary>
    /// Mirrors IBannerClient member for member, with its view methods named for native express ads.
    /// </summary>
    internal interface INativeExpressAdClient
    {
        void CreateNativeExpressAdView(string adUnitId, AdSize adSize, AdPosition position);
        void DestroyNativeExpressAdView();
        void HideNativeExpressAdView();
        void LoadAd(AdRequest request);
        void ShowNativeExpressAdView();

        event EventHandler<EventArgs> OnAdClosed;
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        event EventHandler<EventArgs> OnAdLeavingApplication;
        event EventHandler<EventArgs> OnAdLoaded;
        event EventHandler<EventArgs> OnAdOpening;
    }
}
