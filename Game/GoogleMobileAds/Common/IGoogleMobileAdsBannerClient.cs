/*
 * Declares the banner ad client that callers use: create the view with a unit id, size and
 * position, load a request into it, then show, hide or destroy it.
 */
using GoogleMobileAds.Api;
using UnityEngine;

namespace GoogleMobileAds.Common
{
    // The native banner client defines an interface that wraps the native
    // objects, and is responsible for sending the requests to load ads as well
    // as producing any events associated with ads.
    internal interface IGoogleMobileAdsBannerClient
    {
        // Create a banner ad.
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        // Load an ad.
        void LoadAd(AdRequest request);

        // Clean up banner ad.
        void DestroyBannerView();
        void ShowBannerView();
        void HideBannerView();
    }
}
