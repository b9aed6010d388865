/*
 * Contract for a banner client. A view is created either at an anchored AdPosition or at explicit
 * x, y coordinates, then loaded with a request, shown, hidden and destroyed. Its load, failure,
 * opening, closing and leave-application outcomes are reported through events.
 */
namespace GoogleMobileAds.Common
{
    using System;
    using GoogleMobileAds.Api;

    /// Client interface for a banner ad.
    public interface IBannerClient
    {
        #region Ad common events

        event EventHandler<EventArgs> OnAdLoaded;

        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        event EventHandler<EventArgs> OnAdOpening;

        event EventHandler<EventArgs> OnAdClosed;

        event EventHandler<EventArgs> OnAdLeavingApplication;

        #endregion

        #region Ad common methods

        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        void CreateBannerView(string adUnitId, AdSize adSize, int x, int y);

        void LoadAd(AdRequest request);

        void ShowBannerView();

        void HideBannerView();

        void DestroyBannerView();

        #endregion
    }
}
