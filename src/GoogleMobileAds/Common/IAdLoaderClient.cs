/*
 * Contract for a client that loads ads from an AdRequest and reports the outcome as a failure
 * event or a loaded custom native template ad event.
 */
namespace GoogleMobileAds.Common
{
    using System;
    using GoogleMobileAds.Api;

    /// Client interface for loading native ads.
    public interface IAdLoaderClient
    {
        #region Ad common events

        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

    #endregion

    #region Ad common methods

    void LoadAd(AdRequest request);

        #endregion
    }
}
