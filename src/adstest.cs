/*
 * Wraps the ad SDKs that the menus call: AdMob banners and interstitials, Unity Ads, Chartboost,
 * AdColony and Leadbolt. All are reached through one lazily created shared instance. Setup calls
 * such as InitChatboost and InitializeAdsColony come before the matching show calls; the main menu
 * makes them in Start and the level-select screen only shows. The two video methods are
 * coroutines, so a MonoBehaviour must run them through StartCoroutine.
 */
using UnityEngine;
using System.Collections;
using GoogleMobileAds.Api;
using System.Collections.Generic;
using UnityEngine.Advertisements;

public class adstest 
{


    //-----Leadbolt-------
    public static string LeadboltIntertestialID = "YOUR_LEADBOLT_INTERSTITIAL_SECTION_ID";
    public static string LeatboltAudioAd = "YOUR_LEADBOLT_AUDIO_SECTION_ID";
    //-----Ads Colony-----
    public static string AppID = "YOUR_ADCOLONY_APP_ID";
    public static string Appversion = string.Empty;
    public static string ZoneID= "YOUR_ADCOLONY_ZONE_ID";
    //------Ads ----
    public string AdmobBannerId = "YOUR_ADMOB_BANNER_ID";
    public string AdmobIntertestialID = "YOUR_ADMOB_INTERSTITIAL_ID";
    public string UntiyAdId = "YOUR_UNITY_ADS_GAME_ID";

    private static adstest _instance;

    /// <summary>
    /// Created on first access and reused afterwards, so every caller shares the same ID fields.
    /// </summary>
    public static adstest Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new adstest();

                return _instance;
            }
            else
                return _instance;
        }
    }

    public void InitializeUnityAds(bool testmode)
    {

        // The main menu passes false, which requests live rather than test ads.
        Advertisement.Initialize(UntiyAdId, testmode);
    }


    public void Load_Admob_Banner()
    {

        AdmobAd.Instance().LoadBannerAd(AdmobAd.BannerAdType.SmartBanner,
            AdmobAd.AdLayout.Bottom);
    }


    public void Show_Admob_Bnanner()
    {
        AdmobAd.Instance().ShowBannerAd();


    }

    public void InitChatboost()
    {
        ChartboostSDK.CBExternal.cacheInterstitial(ChartboostSDK.CBLocation.Default);
    }

    public void ShowChatboost()
    {
        ChartboostSDK.CBExternal.showInterstitial(ChartboostSDK.CBLocation.Default);
    }

    public void Load_Admob_InterstitialAd()
    {
        AdmobAd.Instance().LoadInterstitialAd(false);
    }

    public void Show_Admob_InterstitialAd()
    {
        AdmobAd.Instance().ShowInterstitialAd();
    }

    /// <summary>
    /// Polls once per frame until Unity Ads reports a ready ad, then shows it; if none becomes
    /// ready, the coroutine keeps waiting until its host stops it.
    /// </summary>
    public IEnumerator displayunityads()
    {
        while (!Advertisement.IsReady())
        {
            yield return null;
        }

        Advertisement.Show();
        yield return null;

    }

    public void InitializeAdsColony()
    {

        AdColony.Configure(Appversion, AppID, new string[] { ZoneID });
    }

    /// <summary>
    /// Same frame-by-frame wait as displayunityads, keyed on the one configured zone.
    /// </summary>
    public IEnumerator DisplayColonyAds()
    {

        while (!AdColony.IsVideoAvailable(ZoneID))
        {
            yield return null;

        }

        AdColony.ShowVideoAd(ZoneID);


    }


    public void ShowLeadboltIntertestial()
    {

        // The section ID is set before loading, for display and audio ads alike.
        AdController.initAdWithSectionId(LeadboltIntertestialID, AdController.TYPE_DISPLAY);
        AdController.loadAd();
    }

    public  void ShowLeadboltAudioAD()
    {
        AdController.initAdWithSectionId(LeatboltAudioAd, AdController.TYPE_AUDIO);
       AdController.loadAudioAd();
    }



}
