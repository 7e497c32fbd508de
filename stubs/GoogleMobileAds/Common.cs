// Stand-in for the mobile ads plug-in (not the plug-in): the client interfaces and the client used off a device,
// which keeps and prints what an ad would do.
using System;
using System.Collections.Generic;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
	public interface IAdListener {}

	public interface IGoogleMobileAdsBannerClient
	{
		void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);
		void LoadAd(AdRequest request);
		void ShowBannerView();
		void HideBannerView();
	}

	public interface IGoogleMobileAdsInterstitialClient
	{
		void CreateInterstitialAd(string adUnitId);
		void LoadAd(AdRequest request);
		bool IsLoaded();
		void ShowInterstitial();
	}

	public class DummyClient : IGoogleMobileAdsBannerClient, IGoogleMobileAdsInterstitialClient
	{
		// Every line that any client printed, for the host to read.
		public static readonly List<string> Log = new List<string>();
		string kind = "ad";
		bool loaded;
		void Say(string what) { Log.Add(kind + " " + what); Console.WriteLine("[ads] " + kind + " " + what); }
		public void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position) { kind = "banner"; Say("made at " + position); }
		public void CreateInterstitialAd(string adUnitId) { kind = "interstitial"; Say("made"); }
		public void LoadAd(AdRequest request) { loaded = true; Say("loaded"); }
		public bool IsLoaded() { return loaded; }
		public void ShowBannerView() { Say("shown"); }
		public void HideBannerView() { Say("hidden"); }
		public void ShowInterstitial() { Say("shown"); }
	}
}
