// Stand-ins for the ad SDKs: Unity Ads (UnityEngine.Advertisements), AdMob (GoogleMobileAds.Api),
// Chartboost (ChartboostSDK), AdColony and Leadbolt (AdController). No ad is shown or fetched:
// each call prints one line naming its network, and only the state that the calls need is kept.
using System;
using System.Collections.Generic;

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        static bool initialized;

        public static void Initialize(string gameId, bool testMode) { Console.WriteLine("Unity Ads: Initialize " + gameId); initialized = true; }
        /// <summary>
        /// IsReady here turns true once Initialize has run, ad or no ad; Unity Ads reports it only
        /// when an ad is ready to show.
        /// </summary>
        public static bool IsReady() { return initialized; }
        public static void Show() { Console.WriteLine("Unity Ads: Show"); }
    }
}

namespace GoogleMobileAds.Api
{
    public class AdmobAd
    {
        public enum BannerAdType { SmartBanner }
        public enum AdLayout { Bottom }

        static AdmobAd instance = new AdmobAd();

        public static AdmobAd Instance() { return instance; }

        public void LoadBannerAd(BannerAdType type, AdLayout layout) { Console.WriteLine("AdMob: LoadBannerAd " + type + " " + layout); }
        public void ShowBannerAd() { Console.WriteLine("AdMob: ShowBannerAd"); }
        public void LoadInterstitialAd(bool isHidden) { Console.WriteLine("AdMob: LoadInterstitialAd"); }
        public void ShowInterstitialAd() { Console.WriteLine("AdMob: ShowInterstitialAd"); }
    }
}

namespace ChartboostSDK
{
    public enum CBLocation { Default }

    public static class CBExternal
    {
        public static void cacheInterstitial(CBLocation location) { Console.WriteLine("Chartboost: cacheInterstitial " + location); }
        public static void showInterstitial(CBLocation location) { Console.WriteLine("Chartboost: showInterstitial " + location); }
    }
}

public static class AdColony
{
    static List<string> zones = new List<string>();

    public static void Configure(string appVersion, string appId, string[] zoneIds) { Console.WriteLine("AdColony: Configure " + appId); zones.AddRange(zoneIds); }
    /// <summary>
    /// Any configured zone counts as available here, whereas AdColony reports a video only once one
    /// has loaded.
    /// </summary>
    public static bool IsVideoAvailable(string zoneId) { return zones.Contains(zoneId); }
    public static void ShowVideoAd(string zoneId) { Console.WriteLine("AdColony: ShowVideoAd " + zoneId); }
}

public static class AdController
{
    public const int TYPE_DISPLAY = 0;
    public const int TYPE_AUDIO = 1;

    public static void initAdWithSectionId(string sectionId, int type) { Console.WriteLine("Leadbolt: initAdWithSectionId " + sectionId); }
    public static void loadAd() { Console.WriteLine("Leadbolt: loadAd"); }
    public static void loadAudioAd() { Console.WriteLine("Leadbolt: loadAudioAd"); }
}
