/*
 * Shows Chartboost interstitials in two steps: ShowInterstitial only asks for the ad to be cached,
 * and the cache callback then displays it. IsShow is true between the display and close callbacks.
 * Init subscribes the handlers again each time it runs.
 */
using UnityEngine;
using ChartboostSDK;

public static class ChartboostManager {

    private static bool IsShow = false;

    public static void Init()
    {
        IsShow = false;
        
        Chartboost.setAutoCacheAds(true);

        Chartboost.didCloseInterstitial += didCloseInterstitial;
        Chartboost.didCacheInterstitial += didCacheInterstitial;
        Chartboost.didDisplayInterstitial += didDisplayInterstitial;
      
    }

    public static void ShowInterstitial(CBLocation cblocation)
    {
        Chartboost.cacheInterstitial(cblocation);
    }

    private static void didCacheInterstitial (CBLocation location) 
    {
        Chartboost.showInterstitial(location);
    }

    private static void didDisplayInterstitial (CBLocation location) 
    { 
        IsShow = true;
    }

    private static void didCloseInterstitial (CBLocation location) 
    { 
        IsShow = false;
    }
}
