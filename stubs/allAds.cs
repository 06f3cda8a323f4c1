// Stand-in for the ad networks, which are not rebuilt: each call prints the ad that would show.
using UnityEngine;

public static class allAds
{
    // A placeholder for the store id of the game.
    public static string PACKAGE_NAME = "com.example.zoorescue";

    public static void chartboostAdsInter()
    {
        Debug.Log("Ad: Chartboost interstitial");
    }

    public static void adMobIntWithUnity()
    {
        Debug.Log("Ad: AdMob interstitial");
    }

    public static void unityAdsWLeadbolt()
    {
        Debug.Log("Ad: Unity Ads video");
    }
}
