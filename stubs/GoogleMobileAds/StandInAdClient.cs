// Stand-in for Google's ad SDK: one client for banners and interstitials. With no ad server, a
// request is filled at once; a loaded banner shows, and each show, hide and destroy is logged.
using System;
using GoogleMobileAds.Common;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class StandInAdClient : IBannerClient, IInterstitialClient
    {
        string ad = "interstitial";
        bool isBanner;
        bool loaded;

        // Nothing in the game listens to the ad events, so the stand-in keeps no listeners.
        public event EventHandler<EventArgs> OnAdLoaded { add { } remove { } }
        public event EventHandler<EventArgs> OnAdOpening { add { } remove { } }
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad { add { } remove { } }
        public event EventHandler<EventArgs> OnAdClosed { add { } remove { } }
        public event EventHandler<EventArgs> OnAdLeavingApplication { add { } remove { } }

        public void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position) { CreateBanner(adSize + " at " + position); }

        public void CreateBannerView(string adUnitId, AdSize adSize, int x, int y) { CreateBanner(adSize + " at " + x + "," + y); }

        public void CreateInterstitialAd(string adUnitId) { }

        public void LoadAd(AdRequest request)
        {
            loaded = true;
            if (isBanner) ShowBannerView();
            else Debug.Log("ad: interstitial loaded");
        }

        public bool IsLoaded() { return loaded; }

        public void ShowBannerView()
        {
            if (loaded) Report("shown");
        }

        public void HideBannerView() { Report("hidden"); }

        public void DestroyBannerView() { Report("destroyed"); }

        /// <summary>Shows only a loaded interstitial, once a load.</summary>
        public void ShowInterstitial()
        {
            if (!loaded) return;
            loaded = false;
            Report("shown");
        }

        public void DestroyInterstitial() { Report("destroyed"); }

        void CreateBanner(string where)
        {
            isBanner = true;
            ad = "banner " + where;
        }

        void Report(string what) { Debug.Log("ad: " + ad + " " + what); }
    }
}
