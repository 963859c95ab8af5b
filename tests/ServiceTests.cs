/*
 * Checks the services around rounds: when the rewarded video and the interstitial are offered,
 * what the no-ads purchase turns off, the paid super character, the timed gift with its local
 * notification, and the screenshot handed to the share sheet. Store answers are raised by invoking
 * Billing's private event. Everything printed to the console is captured so that ad and share
 * output can be checked.
 */
using System;
using System.Reflection;
using UnityEngine;
using VoxelBusters.NativePlugins;
using Xunit;

public class ServiceTests : TestGame
{
	/// <summary>
	/// From the final view, restarts with whichever restart button is active, big or small, then
	/// loses the next round.
	/// </summary>
	static void rounds(int count)
	{
		for (int i = 0; i < count; i++) {
			if (active("finalView")) click(active("finalView/btnRestartBig") ? "btnRestartBig" : "btnRestart");
			loseRound();
		}
	}

	[Fact]
	public void VideoRewardIsOfferedAfterFiveRounds()
	{
		PrefsManager.finishTutorial();
		start();
		rounds(4);
		// The video reward button first appears after the fifth round and grants 20 crystals. The
		// button stays until it shrinks to zero scale about 2.5 seconds later.
		Assert.False(active("finalView/btnVideo"));
		rounds(1);
		Assert.True(active("finalView/btnVideo"));
		Assert.Equal("+20", text(find("finalView/btnVideo/ButtonGraphic/lblAmount")));
		click("btnVideo");
		Assert.Equal(20, model.Crystals);
		Assert.Equal("20", text(find("finalView/lblCrystal")));
		Assert.True(active("finalView/btnVideo"));
		Player.Wait(2.5f);
		Assert.Equal(0, find("finalView/btnVideo").localScale.x, 2);
	}

	[Fact]
	public void InterstitialOnTheSixthRoundUnlessNoAds()
	{
		PrefsManager.finishTutorial();
		start();
		int failed = 0;
		bool mutedWhileShown = false;
		// Counts FAILED_AD events and records whether the music was muted at that moment.
		Action<LTEvent> adEnded = e => { failed++; mutedWhileShown = tk2dUIAudioManager.Instance.MusicAudioSrc.mute; };
		LeanTween.addListener(GameEvents.FAILED_AD, adEnded);
		rounds(5);
		string sixth = printed(() => rounds(1));
		LeanTween.removeListener(GameEvents.FAILED_AD, adEnded);
		Assert.Contains("Banner shown at bottom", sixth);
		Assert.Contains("Interstitial ad shown", sixth);
		// One interstitial on the sixth round: music is muted while it shows and unmuted
		// afterwards.
		Assert.Equal(1, failed);
		Assert.True(mutedWhileShown);
		Assert.False(tk2dUIAudioManager.Instance.MusicAudioSrc.mute);

		// After the no-ads flag is saved and the game restarted, six rounds print no banner and no
		// interstitial.
		PrefsManager.saveNoads();
		newModel();
		start();
		string noAds = printed(() => rounds(6));
		Assert.DoesNotContain("Banner shown", noAds);
		Assert.DoesNotContain("Interstitial", noAds);
	}

	// A paid answer of the store, made here: the store stand-in never gives one.
	static void paid(string product)
	{
		// Reads Billing's private static event field and invokes it with an array holding one
		// PURCHASED transaction, and null as the second argument.
		Delegate e = (Delegate)typeof(Billing).GetField("DidReceiveTransactionInfoEvent", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
		e.DynamicInvoke(new[] { new BillingTransaction { ProductIdentifier = product, TransactionState = eBillingTransactionState.PURCHASED } }, null);
	}

	[Fact]
	public void NoAdsIsRefusedByTheStoreAndSavedWhenPaid()
	{
		start();
		click("btnNoAds");
		Player.Frame();
		// Clicking no-ads alone changes nothing, because no store answer arrives.
		Assert.False(PrefsManager.isNoAds());
		Assert.True(active("mainView/btnNoAds"));
		Assert.Contains("Banner hidden", printed(() => paid(BillingManager.NOADS)));
		Assert.True(PrefsManager.isNoAds());
		Assert.False(active("mainView/btnNoAds"));
	}

	[Fact]
	public void SuperCharacterIsRefusedByTheStoreAndPlayedWhenPaid()
	{
		ShopTests.openShop();
		// Pages right to the last character in the shop.
		for (int i = 0; i < ItemStatic.charCount() - 1; i++) click("btnRight");
		click("btnBuyReal");
		Player.Frame();
		Assert.Equal(0, model.boughtchars[(int)CHARACTER.SuperTrio]);
		paid(BillingManager.SUPERCHAR);
		Assert.Equal(1, model.boughtchars[(int)CHARACTER.SuperTrio]);
		Assert.Equal((int)CHARACTER.SuperTrio, model.skin);
		Assert.True(active("shopView/lblSelect"));
	}

	[Fact]
	public void GiftIsClaimedWhenDue()
	{
		// Scheduled is static and shared by all tests, so counts are taken relative to the current
		// total.
		int scheduled = NotificationService.Scheduled.Count;
		start();
		// The first start schedules one notification and shows the gift locked, with 0:09:59 left.
		Assert.Equal(scheduled + 1, NotificationService.Scheduled.Count);
		Assert.Equal("0:09:59", text(find("mainView/btnGift/lblTimer")));
		Assert.False(find("mainView/btnGift").GetComponent<tk2dUIItem>().enabled);

		foreach (int reward in new[] { 100, 50 }) {
			// Moving the timer start one day back makes the gift due. The first claim gives 100
			// crystals and the second 50, and each claim schedules one more notification.
			PlayerPrefs.SetString("GiftTimerStart", DateTime.Now.AddDays(-1).ToBinary().ToString());
			newModel();
			start();
			Assert.True(model.giftEnable);
			int crystals = model.Crystals;
			click("btnGift");
			Assert.Equal(crystals + reward, model.Crystals);
			Assert.Equal(scheduled + 2, NotificationService.Scheduled.Count);
			scheduled++;
			Player.Wait(3);
			Assert.False(model.giftEnable);
		}
		// After the second claim the timer shows about forty minutes.
		Assert.Matches("^0:(39|40):", text(find("mainView/btnGift/lblTimer")));
	}

	[Fact]
	public void ShareGivesAPictureOfTheFrame()
	{
		PrefsManager.finishTutorial();
		start();
		loseRound();
		Rect size = find("finalView").GetComponent<FinalView>().getScreenshotSize();
		string shared = printed(() => click("btnShare"));
		// The share sheet's PNG has the width and height that getScreenshotSize reports for the
		// final view.
		Assert.Contains("Share sheet: image PNG " + (int)size.width + "x" + (int)size.height, shared);
	}
}
