// Stand-in for the Chartboost Unity SDK, an ad service that can't be had here: prints its ads.
namespace ChartboostSDK {
	public record CBLocation(string name) {
		public static readonly CBLocation HomeScreen = new("Home Screen");
	}

	public static class Chartboost {
		public static void setAutoCacheAds(bool autoCacheAds) { }
		public static void showInterstitial(CBLocation location) => System.Console.WriteLine("Chartboost: interstitial at " + location.name);
	}
}
