using UnityEngine;
using GoogleMobileAds.Api;

public class adMobScript : MonoBehaviour {
	
	
	
	public BannerView bannerView;
	public InterstitialAd interstitial;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Must run before bannerView is used. MenuScript calls it and then Show straight away.
	/// </summary>
	public void RequestBanner()
    {
        string adUnitId = "ca-app-pub-XXXXXXXXXXXXXXXX/BANNER_AD_UNIT_ID";

        // Create a 320x50 banner at the top of the screen.
        bannerView = new BannerView(adUnitId, AdSize.Banner, AdPosition.Top);
        // Create an empty ad request.
        AdRequest request = new AdRequest.Builder().Build();
        // Load the banner with the request.
        bannerView.LoadAd(request);
    }
	
	/// <summary>
	/// Only called in the free edition, so interstitial stays null in the paid one. Callers check
	/// isPaid before touching it.
	/// </summary>
	public void RequestInterstitial()
	  {
	string adUnitId = "ca-app-pub-XXXXXXXXXXXXXXXX/INTERSTITIAL_AD_UNIT_ID";
	 //Create an interstitial.
    interstitial = new InterstitialAd(adUnitId);

	  // Create an empty ad request.
	  AdRequest request = new AdRequest.Builder().Build();
	  // Load the interstitial with the request.
	  interstitial.LoadAd(request);
	}
	
}
