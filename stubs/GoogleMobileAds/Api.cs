// Stand-in for Google's ad SDK: the request, size and event types, and the banner and interstitial
// views, each working through StandInAdClient. There is no ad server: a request is filled at once.
using System;
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() { return new AdRequest(); }
        }
    }

    public class AdSize
    {
        public static readonly AdSize SmartBanner = new AdSize("SmartBanner");
        public static readonly AdSize MediumRectangle = new AdSize("MediumRectangle");
        readonly string name;

        AdSize(string name) { this.name = name; }

        public override string ToString() { return name; }
    }

    public class AdFailedToLoadEventArgs : EventArgs { }

    public class CustomNativeEventArgs : EventArgs { }

    public class BannerView
    {
        readonly IBannerClient client = new StandInAdClient();

        public BannerView(string adUnitId, AdSize adSize, AdPosition position) { client.CreateBannerView(adUnitId, adSize, position); }

        public void LoadAd(AdRequest request) { client.LoadAd(request); }
        public void Hide() { client.HideBannerView(); }
        public void Destroy() { client.DestroyBannerView(); }
    }

    public class InterstitialAd
    {
        readonly IInterstitialClient client = new StandInAdClient();

        public InterstitialAd(string adUnitId) { client.CreateInterstitialAd(adUnitId); }

        public void LoadAd(AdRequest request) { client.LoadAd(request); }
        public bool IsLoaded() { return client.IsLoaded(); }
        public void Show() { client.ShowInterstitial(); }
    }
}
