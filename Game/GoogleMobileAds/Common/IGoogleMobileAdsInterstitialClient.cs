using GoogleMobileAds.Api;
using UnityEngine;

namespace GoogleMobileAds.Common
{
    // The native interstitial client defines an interface that wraps the native
    // objects, and is responsible for sending the requests to load ads as well
    // as producing any events associated with ads.
    internal interface IGoogleMobileAdsInterstitialClient
    {
        // Create an interstitial ad.
        void CreateInterstitialAd(string adUnitId);

        // Load an ad.
        void LoadAd(AdRequest request);

        // Whether the InterstitialAd has loaded.
        bool IsLoaded();

        // Show the interstitial ad.
        void ShowInterstitial();

        // Clean up native interstitial ad.
        void DestroyInterstitial();
    }
}
