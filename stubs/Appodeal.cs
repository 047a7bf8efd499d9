// Stand-in for the Appodeal Unity SDK, an ad service that can't be had here: prints its ads.
using System;
using AppodealAds.Unity.Common;

namespace AppodealAds.Unity.Common {
	public interface IRewardedVideoAdListener {
		void onRewardedVideoFinished(int amount, string name);
	}
}

namespace AppodealAds.Unity.Api {
	public static class Appodeal {
		public const int INTERSTITIAL = 3, REWARDED_VIDEO = 128;
		static string appKey;
		static IRewardedVideoAdListener listener;

		public static void initialize(string appKey, int adTypes) => Appodeal.appKey = appKey;
		/// <summary>
		/// Does nothing here; in the SDK it turns automatic caching of those ad types on or off.
		/// </summary>
		public static void setAutoCache(int adTypes, bool autoCache) { }
		public static void setRewardedVideoCallbacks(IRewardedVideoAdListener listener) => Appodeal.listener = listener;

		public static void show(int adTypes) {
			if (appKey == null)
				return;
			if ((adTypes & INTERSTITIAL) != 0)
				Console.WriteLine("Appodeal: interstitial for " + appKey);
			else if ((adTypes & REWARDED_VIDEO) != 0) {
				Console.WriteLine("Appodeal: rewarded video for " + appKey);
				listener.onRewardedVideoFinished(0, "");
			}
		}
	}
}
