/*
 * Loads a bottom banner and an interstitial ad when the component wakes, and starts Amplitude
 * analytics at the same time. Each closed interstitial triggers a fresh load, so one is normally
 * ready for the next ShowInterstitial call.
 */
using System;
using UnityEngine;
using GoogleMobileAds.Api;

public class AdValues : MonoBehaviour {

	public static string adBannerId = "YOUR_BANNER_AD_UNIT_ID";
	public static string adInterId = "YOUR_INTERSTITIAL_AD_UNIT_ID";

	static InterstitialAd interstitial;


	void Awake()
	{
		LoadBanner();
		LoadInterstitial();
		var client = Amplitude.Instance;
    	client.init("YOUR_AMPLITUDE_API_KEY");
	}

	public static void LoadBanner()
	{
		// The banner view is only a local variable; nothing keeps a reference to hide or destroy
		// it later.
		BannerView bannerView = new BannerView(adBannerId, AdSize.Banner, AdPosition.Bottom);
		// Create an empty ad request.
		AdRequest request = new AdRequest.Builder().Build();
		// Load the banner with the request.
		bannerView.LoadAd(request);
	}

	public static void LoadInterstitial ()
	{
		if (interstitial != null) interstitial.Destroy();
		interstitial = new InterstitialAd(adInterId);
		AdRequest request = new AdRequest.Builder().Build();
		interstitial.LoadAd(request);
		// The handler is attached to each new InterstitialAd object, so every replacement ad also
		// reloads itself when closed.
		interstitial.OnAdClosed += Interstitial_OnAdClosed;    
	}

	static void Interstitial_OnAdClosed (object sender, EventArgs e)
	{
		LoadInterstitial();
	}

	public static void ShowInterstitial()
	{
		// LoadInterstitial must have run first, which Awake does; before that the static field is
		// null.
		interstitial.Show();
	}

}
