namespace GoogleMobileAds
{
    using GoogleMobileAds.Android;
    using GoogleMobileAds.Common;
    using GoogleMobileAds.iOS;
    using UnityEngine;

    // Factory determining which Google ad client to instantiate based on platform.
    internal class GoogleMobileAdsClientFactory
    {
        internal static IGoogleMobileAdsBannerClient GetGoogleMobileAdsBannerClient(IAdListener listener)
        {
            #if UNITY_ANDROID
            return new AndroidBannerClient(listener);
            #elif UNITY_IPHONE && !UNITY_EDITOR
            return new IOSBannerClient(listener);
            #else
            return new DummyClient();
            #endif
        }

        internal static IGoogleMobileAdsInterstitialClient GetGoogleMobileAdsInterstitialClient(IAdListener listener)
        {
            #if UNITY_ANDROID
            return new AndroidInterstitialClient(listener);
            #elif UNITY_IPHONE && !UNITY_EDITOR
            return new IOSInterstitialClient(listener);
            #else
            return new DummyClient();
            #endif
        }

        public GoogleMobileAdsClientFactory()
        {
        }
    }
}
