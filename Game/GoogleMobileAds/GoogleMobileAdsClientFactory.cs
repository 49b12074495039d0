namespace GoogleMobileAds
{
    using Android;

    using Common;


    /// <summary>
    /// Google mobile ads client factory.
    /// </summary>
    internal class GoogleMobileAdsClientFactory
    {
        /// <summary>
        /// Gets the google mobile ads banner client.
        /// </summary>
        /// <returns>The google mobile ads banner client.</returns>
        /// <param name="listener">Listener.</param>
        internal static IGoogleMobileAdsBannerClient GetGoogleMobileAdsBannerClient(IAdListener listener)
        {
#if UNITY_ANDROID && !UNITY_EDITOR
            return new AndroidBannerClient(listener);
#else
                return new DummyClient(listener);
#endif
        }

        /// <summary>
        /// Gets the google mobile ads interstitial client.
        /// </summary>
        /// <returns>The google mobile ads interstitial client.</returns>
        /// <param name="listener">Listener.</param>
        internal static IGoogleMobileAdsInterstitialClient GetGoogleMobileAdsInterstitialClient(IAdListener listener)
        {
#if UNITY_ANDROID && !UNITY_EDITOR
            return new AndroidInterstitialClient(listener);
#else
                return new DummyClient(listener);
#endif
        }
    }
}
