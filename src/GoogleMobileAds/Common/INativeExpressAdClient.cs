/*
 * Contract for a Native Express ad client that mirrors the banner client's lifecycle. A view is
 * created, loaded with a request, shown, hidden and destroyed. Load, failure, opening, closing and
 * leave-application outcomes are raised as events.
 */
namespace GoogleMobileAds.Common
{
    using System;
    using GoogleMobileAds.Api;

    /// <summary>
    /// Client interface for loading a Native Express banner ad.
    /// </summary>
    public interface INativeExpressAdClient
    {
        #region Ad common events

        event EventHandler<EventArgs> OnAdLoaded;

        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        event EventHandler<EventArgs> OnAdOpening;

        event EventHandler<EventArgs> OnAdClosed;

        event EventHandler<EventArgs> OnAdLeavingApplication;

        #endregion

        #region Ad common methods

        void CreateNativeExpressAdView(string adUnitId, AdSize adSize, AdPosition position);

        /// <summary>
        /// Takes explicit x and y values in place of an AdPosition anchor, for placing the view at
        /// a chosen point.
        /// </summary>
        void CreateNativeExpressAdView(string adUnitId, AdSize adSize, int x, int y);

        void LoadAd(AdRequest request);

        void ShowNativeExpressAdView();

        void HideNativeExpressAdView();

        void DestroyNativeExpressAdView();

        #endregion
    }
}
