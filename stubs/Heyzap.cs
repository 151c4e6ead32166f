// Stand-in for the Heyzap ads SDK, which can't be had here: it reports what the game asks of it.
using UnityEngine;

public class HeyzapAds
{
	public const int FLAG_NO_OPTIONS = 0;
	internal static bool started;

	public static void start (string publisherId, int flags)
	{
		started = true;
		Debug.Log ("Heyzap started");
	}
}

public class HZInterstitialAd
{
	public static void show (string tag)
	{
		if (HeyzapAds.started) {
			Debug.Log ("Heyzap interstitial shown");
		}
	}
}
