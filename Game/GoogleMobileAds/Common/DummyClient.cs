/*
 * Ad client that does nothing and implements both the banner and the interstitial interfaces, so
 * ad calls can go through on builds without a native client. Every method returns at once with no
 * effect.
 */
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Serving both interfaces lets the client factory return this same type for either request.
    /// </summary>
    internal class DummyClient : IGoogleMobileAdsBannerClient, IGoogleMobileAdsInterstitialClient
    {
        /// <summary>
        /// The listener is not stored, so none of its ad events are ever raised.
        /// </summary>
        public DummyClient(IAdListener listener)
        {
        }

        /// <summary>
        /// Creates the banner view.
        /// </summary>
        /// <param name="adUnitId">Ad unit ID</param>
        /// <param name="adSize">Ad size</param>
        /// <param name="position">Position</param>
        public void CreateBannerView(string adUnitId, GoogleMobileAds.Api.AdSize adSize, GoogleMobileAds.Api.AdPosition position)
        {
        }

        /// <summary>
        /// Loads the ad.
        /// </summary>
        /// <param name="request">Request</param>
        public void LoadAd(AdRequest request)
        {
        }

        /// <summary>
        /// Shows the banner view.
        /// </summary>
        public void ShowBannerView()
        {
        }

        /// <summary>
        /// Hides the banner view.
        /// </summary>
        public void HideBannerView()
        {
        }

        /// <summary>
        /// Destroys the banner view.
        /// </summary>
        public void DestroyBannerView()
        {
        }

        /// <summary>
        /// Creates the interstitial ad.
        /// </summary>
        /// <param name="adUnitId">Ad unit ID</param>
        public void CreateInterstitialAd(string adUnitId)
        {
        }

        /// <summary>
        /// Determines whether this instance is loaded.
        /// </summary>
        /// <returns><c>true</c> if this instance is loaded; otherwise, <c>false</c>.</returns>
        public bool IsLoaded()
        {
            // IsLoaded always reports true, so a caller that waits for a loaded interstitial goes
            // on to ShowInterstitial, which also does nothing.
            return true;
        }

        /// <summary>
        /// Shows the interstitial.
        /// </summary>
        public void ShowInterstitial()
        {
        }

        /// <summary>
        /// Destroys the interstitial ad.
        /// </summary>
        public void DestroyInterstitial()
        {
        }
    }
}
