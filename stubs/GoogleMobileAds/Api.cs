// Stand-in for the mobile ads plug-in (not the plug-in): banner and interstitial ads take their client from the
// project's GoogleMobileAdsClientFactory, whose non-device branch hands out DummyClient. No ad is fetched or shown.
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api
{
	public class AdSize
	{
		public static AdSize Banner = new AdSize();
	}

	public enum AdPosition { Top }

	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build() { return new AdRequest(); }
		}
	}

	public class BannerView
	{
		readonly IGoogleMobileAdsBannerClient client;
		public BannerView(string adUnitId, AdSize adSize, AdPosition position)
		{
			client = GoogleMobileAdsClientFactory.GetGoogleMobileAdsBannerClient(null);
			client.CreateBannerView(adUnitId, adSize, position);
		}
		public void LoadAd(AdRequest request) { client.LoadAd(request); }
		public void Show() { client.ShowBannerView(); }
		public void Hide() { client.HideBannerView(); }
	}

	public class InterstitialAd
	{
		readonly IGoogleMobileAdsInterstitialClient client;
		public InterstitialAd(string adUnitId)
		{
			client = GoogleMobileAdsClientFactory.GetGoogleMobileAdsInterstitialClient(null);
			client.CreateInterstitialAd(adUnitId);
		}
		public void LoadAd(AdRequest request) { client.LoadAd(request); }
		public bool IsLoaded() { return client.IsLoaded(); }
		public void Show() { client.ShowInterstitial(); }
	}
}

// The factory's using lines name these; no device client is built here.
namespace GoogleMobileAds.Android {}
namespace GoogleMobileAds.iOS {}
