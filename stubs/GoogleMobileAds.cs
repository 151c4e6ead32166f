// Stand-in for the AdMob SDK, which can't be had here: the request types that the client
// interfaces take, and the ad network's interstitial, which loads at once and reports its use.
using UnityEngine;
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api
{
	public class AdSize
	{
	}

	public class AdRequest
	{
	}
}

namespace GoogleMobileAds
{
	internal class InterstitialClient : IGoogleMobileAdsInterstitialClient
	{
		bool loaded;

		public void CreateInterstitialAd (string adUnitId)
		{
		}

		public void LoadAd (GoogleMobileAds.Api.AdRequest request)
		{
			loaded = true;
			Debug.Log ("AdMob interstitial loaded");
		}

		public bool IsLoaded ()
		{
			return loaded;
		}

		public void ShowInterstitial ()
		{
			Debug.Log ("AdMob interstitial shown");
		}

		public void DestroyInterstitial ()
		{
			loaded = false;
			Debug.Log ("AdMob interstitial destroyed");
		}
	}
}
