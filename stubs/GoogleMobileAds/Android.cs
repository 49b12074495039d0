/*
 * Stand-in for the Google Mobile Ads plugin's Android clients: only the namespace is needed, for
 * the client factory's `using Android;`; the factory builds Android clients only on device.
 */
namespace GoogleMobileAds.Android
{
	// Placeholder so that the namespace exists.
	public static class AndroidPlaceholder
	{
	}
}
