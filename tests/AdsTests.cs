/*
 * Checks that each ad call of adstest reaches the network it targets, judged by the start of the
 * output the call produces; the AdMob interstitial calls are matched on their full message.
 */
using System;
using System.Collections;
using Xunit;

public class AdsTests
{
    static void Reaches(string network, Action call)
    {
        Assert.StartsWith(network + ":", Scene.Output(call));
    }

    static void Run(IEnumerator routine)
    {
        // Steps the coroutine to its end at once, so any waits it yields take no time.
        while (routine.MoveNext()) { }
    }

    [Fact]
    public void EachCallReachesItsNetwork()
    {
        adstest ads = adstest.Instance;
        Reaches("AdMob", ads.Load_Admob_Banner);
        Reaches("AdMob", ads.Show_Admob_Bnanner);
        Assert.StartsWith("AdMob: LoadInterstitialAd", Scene.Output(ads.Load_Admob_InterstitialAd));
        Assert.StartsWith("AdMob: ShowInterstitialAd", Scene.Output(ads.Show_Admob_InterstitialAd));
        Reaches("Unity Ads", () => ads.InitializeUnityAds(true));
        Reaches("Unity Ads", () => Run(ads.displayunityads()));
        Reaches("Chartboost", ads.InitChatboost);
        Reaches("Chartboost", ads.ShowChatboost);
        Reaches("AdColony", ads.InitializeAdsColony);
        Reaches("AdColony", () => Run(ads.DisplayColonyAds()));
        Reaches("Leadbolt", ads.ShowLeadboltIntertestial);
        Reaches("Leadbolt", ads.ShowLeadboltAudioAD);
    }
}
