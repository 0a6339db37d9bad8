// Stand-in for the Chartboost ads SDK: no ad is ever cached or shown, so its events are never raised.
using System;

namespace ChartboostSDK
{
    public class CBLocation
    {
    }

    public class Chartboost
    {
        public static Action<CBLocation> didCacheInterstitial;
        public static Action<CBLocation> didCloseInterstitial;
        public static Action<CBLocation> didDisplayInterstitial;

        public static void setAutoCacheAds(bool autoCacheAds)
        {
        }

        public static void cacheInterstitial(CBLocation location)
        {
        }

        public static void showInterstitial(CBLocation location)
        {
        }
    }
}
