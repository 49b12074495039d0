/*
 * Ad controller for both game modes: a banner and an interstitial through the Google Mobile Ads
 * client factory (a client that does nothing off device). Simon calls RequestBanner, HideBanner and
 * MakeRequest; Classic calls ShowAd, HideAd and RefreshAd.
 */
using GoogleMobileAds;
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;
using UnityEngine;

public class AdMobScript : MonoBehaviour {
	public string bannerUnitId;
	public string interstitialUnitId;
	
	private IGoogleMobileAdsBannerClient banner;
	private IGoogleMobileAdsInterstitialClient interstitial;
	private bool showInterstitial;
	
	// Loads and shows a new banner, at the top of the screen unless bottom.
	public void RequestBanner(bool bottom){
		if(banner != null){
			banner.DestroyBannerView();
		}
		banner = GoogleMobileAdsClientFactory.GetGoogleMobileAdsBannerClient(null);
		banner.CreateBannerView(bannerUnitId, AdSize.Banner, bottom ? AdPosition.Bottom : AdPosition.Top);
		banner.LoadAd(new AdRequest());
		banner.ShowBannerView();
	}
	
	// Play is starting: hide the banner and drop any interstitial still waiting to show.
	public void HideBanner(){
		showInterstitial = false;
		if(banner != null){
			banner.HideBannerView();
		}
	}
	
	// Loads a new interstitial and shows it once it has loaded.
	public void MakeRequest(){
		RefreshAd();
		showInterstitial = true;
	}
	
	// Loads a new interstitial, for ShowAd to show.
	public void RefreshAd(){
		if(interstitial != null){
			interstitial.DestroyInterstitial();
		}
		interstitial = GoogleMobileAdsClientFactory.GetGoogleMobileAdsInterstitialClient(null);
		interstitial.CreateInterstitialAd(interstitialUnitId);
		interstitial.LoadAd(new AdRequest());
	}
	
	// Shows a top banner, and the interstitial once it has loaded.
	public void ShowAd(){
		RequestBanner(false);
		showInterstitial = true;
	}
	
	public void HideAd(){
		HideBanner();
	}
	
	void Update(){
		if(showInterstitial && interstitial != null && interstitial.IsLoaded()){
			interstitial.ShowInterstitial();
			showInterstitial = false;
		}
	}
}
