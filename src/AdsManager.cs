/*
 * Sets up three ad networks when the scene starts and offers public methods to show their ads.
 * Start loads an AdMob interstitial, caches a Chartboost interstitial at the default location, and
 * configures AdColony with one zone. Each AdMob show is followed by a fresh request.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;
using UnityEngine.UI;
using ChartboostSDK;

public class AdsManager : MonoBehaviour {

    public static AdsManager Instance;

    InterstitialAd interstitial;
    BannerView bannerView;

	//Ads IDs
    string adMobInterstitialID = "YOUR_ADMOB_INTERSTITIAL_ID";
    string adColonyAppID = "YOUR_ADCOLONY_APP_ID";
    string adColonyZoneID = "YOUR_ADCOLONY_ZONE_ID";
    string adColonyAppVersion = "1.0";

    private void Awake()
    {
        // Instance refers to whichever AdsManager ran Awake last.
        Instance = this;
    }

    private void Start()
    {
		//Ad Mob
		LoadAdMobIntertitial();
		//Chart Boost
        Chartboost.cacheInterstitial(CBLocation.Default);
		//Ad Colony
        AdColony.OnVideoFinished = AdColonyVideoFinish;
        AdColony.Configure(adColonyAppVersion, adColonyAppID, new string[] { adColonyZoneID });
    }

    public void showChartboostInters()
    {
        // Shows only when a cached interstitial is ready; otherwise the call does nothing.
        if (Chartboost.hasInterstitial(CBLocation.Default))
            Chartboost.showInterstitial(CBLocation.Default);
    }

    public void showAdcolonyVideoAd()
    {
        AdColony.ShowVideoAd(adColonyZoneID);
    }

    void AdColonyVideoFinish(bool b)
    {
        
    }

    public void LoadAdMobIntertitial()
    {
		RequestInterstitial();
        Debug.Log("button is working fine, there should be interstitial ");

    }

    public void ShowAdMobIntertitial()
    {
        // Needs a prior Start or LoadAdMobIntertitial call, since interstitial is null until
        // RequestInterstitial runs.
        interstitial.Show();
		// Replaces the shown ad with a new request so a later call has one loading.
		RequestInterstitial();
    }

    void RequestInterstitial()
    {
        interstitial = new InterstitialAd(adMobInterstitialID);
        AdRequest request = new AdRequest.Builder().Build();
        interstitial.LoadAd(request);
    }

}
