/*
 * Declares the internal contracts for platform ad clients and a factory that hands them out.
 * IAdListener lists the callbacks an ad raises over its lifecycle. The banner and interstitial
 * interfaces each expose create, load, show or hide, and destroy steps, and the interstitial one
 * also reports whether an ad is loaded. The factory builds an interstitial client.
 */
namespace GoogleMobileAds.Common
{
    // Internal Ad Listener for handling base Ad Events
    internal interface IAdListener
    {
        void FireAdLoaded();
        void FireAdFailedToLoad(string message);
        void FireAdOpened();
        void FireAdClosing();
        void FireAdClosed();
        void FireAdLeftApplication();
    }

    internal interface IGoogleMobileAdsBannerClient
    {
        void CreateBannerView(string adUnitId, GoogleMobileAds.Api.AdSize adSize, GoogleMobileAds.Api.AdPosition position);
        void LoadAd(GoogleMobileAds.Api.AdRequest request);
        void ShowBannerView();
        void HideBannerView();
        void DestroyBannerView();
    }

    internal interface IGoogleMobileAdsInterstitialClient
    {
        void CreateInterstitialAd(string adUnitId);
        void LoadAd(GoogleMobileAds.Api.AdRequest request);

        bool IsLoaded();
        void ShowInterstitial();
        void DestroyInterstitial();
    }

    // Hands out the ad network's clients.
    internal class GoogleMobileAdsClientFactory
    {
        /// <summary>
        /// Builds a new client on every call, so callers never share one.
        /// </summary>
        internal static IGoogleMobileAdsInterstitialClient GetGoogleMobileAdsInterstitialClient()
        {
            return new GoogleMobileAds.InterstitialClient();
        }
    }
}
