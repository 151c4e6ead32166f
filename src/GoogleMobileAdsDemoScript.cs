using GoogleMobileAds.Api;
using GoogleMobileAds.Common;

public class GoogleMobileAdsDemoScript
{
	static IGoogleMobileAdsInterstitialClient interstitial;

	// Creates and loads the interstitial, unless one is already waiting to be shown.
	public static void RequestInterstitial ()
	{
		if (interstitial != null) {
			return;
		}
		interstitial = GoogleMobileAdsClientFactory.GetGoogleMobileAdsInterstitialClient ();
		interstitial.CreateInterstitialAd ("INSERT_YOUR_INTERSTITIAL_AD_UNIT_ID_HERE");
		interstitial.LoadAd (new AdRequest ());
	}

	// Shows the interstitial once it has loaded, then destroys it.
	public static void ShowInterstitial ()
	{
		if (interstitial != null && interstitial.IsLoaded ()) {
			interstitial.ShowInterstitial ();
			interstitial.DestroyInterstitial ();
			interstitial = null;
		}
	}
}
