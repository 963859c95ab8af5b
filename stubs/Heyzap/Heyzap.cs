// Stand-in for the Heyzap ad network: ads become available on Fetch, play on show and report to
// the display listener on a later frame; banners print where they show and hide.
using UnityEngine;

namespace Heyzap {
	public static class HeyzapAds {
		public const int FLAG_NO_OPTIONS = 0;

		public static void Start(string _publisherId, int _flags) {
			Debug.Log("Heyzap started for " + _publisherId);
		}
	}

	public static class HZInterstitialAd {
		public delegate void AdDisplayListener(string adState, string adTag);
		private static AdDisplayListener listener;
		private static bool available;

		public static void Fetch() { available = true; }
		public static bool IsAvailable() { return available; }
		public static bool isAvailable() { return available; }
		public static void SetDisplayListener(AdDisplayListener _listener) { listener = _listener; }
		public static void setDisplayListener(AdDisplayListener _listener) { listener = _listener; }

		public static void show() {
			if (!available) return;
			available = false;
			Debug.Log("Interstitial ad shown");
			Player.Later(() => {
				listener?.Invoke("show", "default");
				listener?.Invoke("hide", "default");
				Fetch(); // the network preloads the next ad
			});
		}
	}

	public static class HZIncentivizedAd {
		public delegate void AdDisplayListener(string adState, string adTag);
		private static AdDisplayListener listener;
		private static bool available;

		public static void Fetch() { available = true; }
		public static bool IsAvailable() { return available; }
		public static bool isAvailable() { return available; }
		public static void SetDisplayListener(AdDisplayListener _listener) { listener = _listener; }
		public static void setDisplayListener(AdDisplayListener _listener) { listener = _listener; }

		public static void show() {
			if (!available) return;
			available = false;
			Debug.Log("Rewarded video shown");
			Player.Later(() => {
				listener?.Invoke("incentivized_result_complete", "default");
				Fetch(); // the network preloads the next ad
			});
		}
	}

	public class HZBannerShowOptions {
		public const string POSITION_BOTTOM = "bottom";
		public string Position { get; set; }
	}

	public static class HZBannerAd {
		public static void ShowWithOptions(HZBannerShowOptions _options) {
			Debug.Log("Banner shown at " + _options.Position);
		}

		public static void hide() {
			Debug.Log("Banner hidden");
		}
	}
}
