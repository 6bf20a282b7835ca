// Stand-in for the Heyzap ad service: no network, each call prints what the ad service was asked.
using System;

namespace Heyzap {

	public class HeyzapAds {
		public const int FLAG_NO_OPTIONS = 0;

		public static void Start(string publisherId, int options) {
			Console.WriteLine("HeyzapAds: started with publisher id " + publisherId);
		}

		public static void ShowMediationTestSuite() {
			Console.WriteLine("HeyzapAds: mediation test suite opened");
		}
	}

	public class HZInterstitialAd {
		public static void Show() {
			Console.WriteLine("HZInterstitialAd: interstitial shown");
		}
	}
}
