/*
 * Stand-in for the Google Mobile Ads plugin's request and size types (GoogleMobileAds.Api), which
 * the ad clients take; they carry no data here.
 */
namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
	}

	public class AdSize
	{
		public static readonly AdSize Banner = new AdSize();
	}
}
