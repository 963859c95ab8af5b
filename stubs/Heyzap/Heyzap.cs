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

	// One kind of ad: available after a fetch, used up by a show, which the listener hears of on
	// the next frame; the network then preloads the next one.
	internal class Ad {
		internal bool available;
		internal System.Action<string, string> listener;

		internal void show(string what, params string[] states) {
			if (!available) return;
			available = false;
			Debug.Log(what);
			Player.Later(() => {
				foreach (string state in states) listener?.Invoke(state, "default");
				available = true;
			});
		}
	}

	public static class HZInterstitialAd {
		public delegate void AdDisplayListener(string adState, string adTag);
		private static readonly Ad ad = new Ad();

		public static void Fetch() { ad.available = true; }
		public static bool IsAvailable() { return ad.available; }
		public static bool isAvailable() { return ad.available; }
		public static void SetDisplayListener(AdDisplayListener _listener) { ad.listener = (s, t) => _listener(s, t); }
		public static void show() { ad.show("Interstitial ad shown", "show", "hide"); }
	}

	public static class HZIncentivizedAd {
		public delegate void AdDisplayListener(string adState, string adTag);
		private static readonly Ad ad = new Ad();

		public static void Fetch() { ad.available = true; }
		public static bool IsAvailable() { return ad.available; }
		public static bool isAvailable() { return ad.available; }
		public static void setDisplayListener(AdDisplayListener _listener) { ad.listener = (s, t) => _listener(s, t); }
		public static void show() { ad.show("Rewarded video shown", "incentivized_result_complete"); }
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
