using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// Shows the game's ads through AdMob: one smart banner, one medium rectangle on the panel that
/// asks for it, and an interstitial that is always loaded ahead. It lives for the whole game.
/// </summary>
public class AdsManager : MonoBehaviour
{
    public static AdsManager Instance;

    public string BannerId = "EXAMPLE_BANNER_ID";
    public string PanelAdId = "EXAMPLE_PANEL_AD_ID";
    public string InterstitialId = "EXAMPLE_INTERSTITIAL_ID";

    BannerView bannerView;
    BannerView panelView;
    public InterstitialAd interstitial;

    void Awake()
    {
        Instance = this;
        DontDestroyOnLoad(gameObject);
    }

    void Start()
    {
        RequestInterstitial();
    }

    void RequestInterstitial()
    {
        interstitial = new InterstitialAd(InterstitialId);
        interstitial.LoadAd(new AdRequest.Builder().Build());
    }

    void ShowBanner(AdPosition position)
    {
        bannerView = Replace(bannerView, BannerId, AdSize.SmartBanner, position);
    }

    // Panel ads replace each other: only one medium rectangle is up at a time.
    void ShowPanelAd(AdPosition position)
    {
        panelView = Replace(panelView, PanelAdId, AdSize.MediumRectangle, position);
    }

    BannerView Replace(BannerView old, string adUnitId, AdSize size, AdPosition position)
    {
        if (old != null)
            old.Destroy();
        BannerView view = new BannerView(adUnitId, size, position);
        view.LoadAd(new AdRequest.Builder().Build());
        return view;
    }

    public void ShowSmartBannerAtTop()
    {
        ShowBanner(AdPosition.Top);
    }

    public void GamePlayAd()
    {
        ShowBanner(AdPosition.Bottom);
    }

    public void HideBanner()
    {
        if (bannerView != null)
            bannerView.Hide();
    }

    public void EnvironmentSelectionAd()
    {
        ShowPanelAd(AdPosition.Bottom);
    }

    public void PausePanelAd()
    {
        ShowPanelAd(AdPosition.Bottom);
    }

    public void FailPanelAd()
    {
        ShowPanelAd(AdPosition.Bottom);
    }

    public void QuitPanelAd()
    {
        ShowPanelAd(AdPosition.Center);
    }

    public void GameLoadingAd()
    {
        ShowPanelAd(AdPosition.Center);
    }

    public void DestroyAllAds()
    {
        if (bannerView != null)
            bannerView.Destroy();
        if (panelView != null)
            panelView.Destroy();
        bannerView = null;
        panelView = null;
    }

    public void ShowInterstitial()
    {
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
            RequestInterstitial();
        }
    }

    // AdMob is the only ad network in the project, so each of these shows its interstitial.
    public void FailAd_Heyzapp_Admob_Unity_Applovin_Startapp()
    {
        ShowInterstitial();
    }

    public void CompleteAd_Unity_Admob_Applovin_StartAppIntertitial()
    {
        ShowInterstitial();
    }

    public void PauseAd_Unity_Heyzapp_admob_applovin_Startapp()
    {
        ShowInterstitial();
    }
}
