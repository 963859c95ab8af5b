/*
 * Drives the ad SDK: the constructor starts it, reads the saved no-ads flag, prefetches
 * interstitial and rewarded ads, and registers their display listeners plus a purchase listener.
 * Callers use showInterstitial, isVideoRewardAvailable and showReward, which share two static
 * counters. Each show mutes sound, and the listeners unmute it when the ad ends.
 */
using System;
using UnityEngine;

public class HeyzapManager {

	/// <summary>
	/// The number of showInterstitial calls, counted since the last ad was shown, that must pass
	/// before an interstitial may play.
	/// </summary>
	private const int LOSING_FOR_INTERSTITIAL = 6;
	/// <summary>
	/// videoRewardCount must equal exactly this for isVideoRewardAvailable to return true.
	/// </summary>
	private const int LOSING_FOR_REWARD = 5;
	private static int interstitialAdsCount = 0;
	private static int videoRewardCount = 0;

	private static HeyzapManager instance = null;

	public int REWARD_CRYSTALS = 20;

	public bool noads_enable = false;

	public HeyzapManager () {
		Debug.Log("init heyzap");
		Heyzap.HeyzapAds.Start("YOUR_HEYZAP_PUBLISHER_ID", Heyzap.HeyzapAds.FLAG_NO_OPTIONS);
		
		noads_enable = PrefsManager.isNoAds();
		Debug.Log("ads disable " + noads_enable);

		if (!Heyzap.HZInterstitialAd.IsAvailable()) {
			Heyzap.HZInterstitialAd.Fetch();
		}

		if (!Heyzap.HZIncentivizedAd.IsAvailable()) {
			Heyzap.HZIncentivizedAd.Fetch();
		}

		// Both hide and failed dispatch FAILED_AD and unmute, so the game resumes however the
		// interstitial closes.
		Heyzap.HZInterstitialAd.AdDisplayListener interstitialAd = delegate(string adState, string adTag) {
			if (adState.Equals("show")) {}
			if (adState.Equals("hide")) {
				LeanTween.dispatchEvent(GameEvents.FAILED_AD);
				SoundManager.UnPause();
			}
			if (adState.Equals("click")) {}
			if (adState.Equals("failed")) {
				LeanTween.dispatchEvent(GameEvents.FAILED_AD);
				SoundManager.UnPause();
			}
			if (adState.Equals("available")) {}
			if (adState.Equals("fetch_failed")) {}
			if (adState.Equals("audio_starting")) {}
			if (adState.Equals("audio_finished")) {}
		};
		Heyzap.HZInterstitialAd.SetDisplayListener(interstitialAd);


		Heyzap.HZIncentivizedAd.AdDisplayListener adListener = delegate(string adState, string adTag) {
			// Only a fully watched video passes REWARD_CRYSTALS to debitCrystals and raises
			// VIDEO_REWARD.
			if (adState.Equals("incentivized_result_complete")) {
				// The user has watched the entire video and should be given a reward.
				GameModel.GetInstance().debitCrystals(REWARD_CRYSTALS);
				LeanTween.dispatchEvent(GameEvents.VIDEO_REWARD);
				SoundManager.UnPause();
			}
			if (adState.Equals("incentivized_result_incomplete")) {
				// The user has not watched the requisite portion 
				// of the video and should not be given a reward.
				SoundManager.UnPause();
			}
		};

		Heyzap.HZIncentivizedAd.setDisplayListener(adListener);
		LeanTween.addListener(GameEvents.PURCHASE_COMPLETE, onPurchaseComplete);
	}

	private void OnDestroy() {
		LeanTween.removeListener(GameEvents.PURCHASE_COMPLETE, onPurchaseComplete);
	}

	private void onPurchaseComplete(LTEvent _event) {
		VoxelBusters.NativePlugins.BillingTransaction transaction = (_event.data as VoxelBusters.NativePlugins.BillingTransaction);
		Debug.Log(transaction.TransactionState + " " + transaction.ProductIdentifier);
		// Restored transactions count the same as new purchases.
		if (transaction.TransactionState == VoxelBusters.NativePlugins.eBillingTransactionState.PURCHASED || 
			transaction.TransactionState == VoxelBusters.NativePlugins.eBillingTransactionState.RESTORED) {
			if (transaction.ProductIdentifier == "trio_noads") {
				noads_enable = true;
				PrefsManager.saveNoads();
				Heyzap.HZBannerAd.hide();
				NoAdsButton noAdsButton = GameObject.FindObjectOfType<NoAdsButton>();
				if (noAdsButton != null) {
					noAdsButton.gameObject.SetActive(!noads_enable);
				}
				Debug.Log("ads disable " + noads_enable);
			}

			if (transaction.ProductIdentifier == "trio_supercharacter") {
				int charIndex = 8;
				GameModel.GetInstance().boughtchars[charIndex] = 1;
			}
		}
	}

	/// <summary>
	/// Each call shows the banner and advances both counters. Starting from zero, the sixth call
	/// shows a loaded interstitial unless no-ads is on, then resets both counters. If no
	/// interstitial is loaded, the next call tries again.
	/// </summary>
	public bool showInterstitial() {
		showBanner();
		interstitialAdsCount++;
		videoRewardCount++;
		if (!noads_enable && interstitialAdsCount >= LOSING_FOR_INTERSTITIAL && Heyzap.HZInterstitialAd.isAvailable()) {
			Heyzap.HZInterstitialAd.show();
			interstitialAdsCount = 0;
			videoRewardCount = 0;
			SoundManager.Pause();
			return true;
		}
		return false;
	}

	public bool isVideoRewardAvailable() {
		// A true result resets the counter, so the offer is used up. After five calls without an
		// interstitial, this returns true once.
		if (Heyzap.HZIncentivizedAd.isAvailable() && videoRewardCount == LOSING_FOR_REWARD) {
			videoRewardCount = 0;
			return true;
		}
		return false;
	}

	public void showReward() {
		// Resets both counters so that an interstitial doesn't follow right after the video.
		if (Heyzap.HZIncentivizedAd.isAvailable()) {
			Heyzap.HZIncentivizedAd.show();
			interstitialAdsCount = 0;
			videoRewardCount = 0;
			AnalyticManager.Instance.logEvent("video_button", "click reward", "reward" + REWARD_CRYSTALS);
			SoundManager.Pause();
		}
	}

	public void showBanner() {
		if (!noads_enable) {
			Heyzap.HZBannerAd.ShowWithOptions(new Heyzap.HZBannerShowOptions {
				Position = Heyzap.HZBannerShowOptions.POSITION_BOTTOM
			});
		}
	}
}
