/*
 * Internal contracts for platform ad clients: banner and native express views are created at an
 * anchor or explicit coordinates, loaded with a request, then shown, hidden or destroyed, and
 * report progress through events; loader and custom template clients deliver native template ads
 * and expose their assets.
 */
using System;
using System.Collections.Generic;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common {
    internal interface IAdLoaderClient {
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;
        /// <summary>
        /// The outcome arrives through OnAdFailedToLoad or OnCustomNativeTemplateAdLoaded rather
        /// than as a return value.
        /// </summary>
        void LoadAd(AdRequest request);
    }

    internal interface IBannerClient {
        event EventHandler<EventArgs> OnAdLoaded;
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        event EventHandler<EventArgs> OnAdOpening;
        event EventHandler<EventArgs> OnAdClosed;
        event EventHandler<EventArgs> OnAdLeavingApplication;
        /// <summary>
        /// The two overloads place the view either at an AdPosition anchor or at explicit x and y
        /// coordinates.
        /// </summary>
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);
        void CreateBannerView(string adUnitId, AdSize adSize, int x, int y);
        void LoadAd(AdRequest request);
        void ShowBannerView();
        void HideBannerView();
        void DestroyBannerView();
    }

    /// <summary>
    /// Text and image assets are looked up by string key; PerformClick and RecordImpression report
    /// user interaction with the template.
    /// </summary>
    internal interface ICustomNativeTemplateClient {
        string GetTemplateId();
        byte[] GetImageByteArray(string key);
        List<string> GetAvailableAssetNames();
        string GetText(string key);
        void PerformClick(string assetName);
        void RecordImpression();
    }

    internal interface INativeExpressAdClient {
        event EventHandler<EventArgs> OnAdLoaded;
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        event EventHandler<EventArgs> OnAdOpening;
        event EventHandler<EventArgs> OnAdClosed;
        event EventHandler<EventArgs> OnAdLeavingApplication;
        void CreateNativeExpressAdView(string adUnitId, AdSize adSize, AdPosition position);
        void CreateNativeExpressAdView(string adUnitId, AdSize adSize, int x, int y);
        void LoadAd(AdRequest request);
        void ShowNativeExpressAdView();
        void HideNativeExpressAdView();
        void DestroyNativeExpressAdView();
    }
}
