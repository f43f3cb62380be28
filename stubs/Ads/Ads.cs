// Stand-in for the ad services (Appodeal, Heyzap): no ad network is reached. An ad type is loaded
// once it is initialized with auto-cache on, and showing one is logged. The Heyzap listeners are
// kept where a run can call them with an ad state, as the SDK does.
using UnityEngine;

namespace AppodealAds.Unity.Api
{
	public static class Appodeal
	{
		static int autoCached, initialized;

		public static void setAutoCache(int adTypes, bool autoCache)
		{
			autoCached = autoCache ? autoCached | adTypes : autoCached & ~adTypes;
		}

		public static void initialize(string appKey, int adTypes) { initialized |= adTypes; }

		public static bool isLoaded(int adType) { return (autoCached & initialized & adType) != 0; }

		public static bool show(int adType)
		{
			if (!isLoaded(adType))
				return false;
			Debug.Log("Appodeal shows " + (adType == 128 ? "a video" : "an interstitial"));
			return true;
		}
	}
}

public class HZInterstitialAd
{
	public delegate void AdDisplayListener(string adState, string adTag);

	public static AdDisplayListener listener;

	public static void setDisplayListener(AdDisplayListener displayListener) { listener = displayListener; }
}

public class HZVideoAd
{
	public delegate void AdDisplayListener(string adState, string adTag);

	public static AdDisplayListener listener;

	public static void setDisplayListener(AdDisplayListener displayListener) { listener = displayListener; }
}
