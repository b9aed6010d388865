/*
 * Contract for an interstitial client. It is created with an ad unit id, loaded with a request and
 * then shown, and IsLoaded reports whether it is ready. Load, failure, open, close and
 * leave-application outcomes are raised as events.
 */
namespace GoogleMobileAds.Common
{
    using System;
    using GoogleMobileAds.Api;

    /// <summary>
    /// Client for playing interstitial ad.
    /// </summary>
    public interface IInterstitialClient
    {
        #region Ad common events

        event EventHandler<EventArgs> OnAdLoaded;

        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        event EventHandler<EventArgs> OnAdOpening;

        event EventHandler<EventArgs> OnAdClosed;

        event EventHandler<EventArgs> OnAdLeavingApplication;

        #endregion

        #region Ad common methods

        void CreateInterstitialAd(string adUnitId);

        void LoadAd(AdRequest request);

        bool IsLoaded();

        void ShowInterstitial();

        void DestroyInterstitial();

        #endregion
    }
}
