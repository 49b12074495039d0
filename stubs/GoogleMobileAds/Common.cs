/*
 * Stand-in for the Google Mobile Ads plugin's ad listener (GoogleMobileAds.Common), which the ad
 * clients take; no events are raised here.
 */
namespace GoogleMobileAds.Common
{
	public interface IAdListener
	{
	}
}
