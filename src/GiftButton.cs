/*
 * Runs a timed free gift. The start time is stored in PlayerPrefs as a DateTime binary string, and
 * the wait in minutes comes from GIFT_TIME at a stored index. The countdown label refreshes every
 * 60 updates. Once it expires, the button and its jump animation are enabled and
 * gameModel.giftEnable becomes true. claimGift advances the index, restarts the clock, schedules a
 * notification, credits the reward and starts a tween chain. That chain goes through showRacoon to
 * showGift, which restores the button and the countdown.
 */
using UnityEngine;
using System;

public class GiftButton : AbstractBehaviour {
	
	public Transform reward;
	public Transform crystal;
	public Transform enot;
	
	private tk2dTextMesh lblTimer;
	
	private const string GIFT_TIMER = "GiftTimerStart";
	private const string NEXT_GIFT = "nextGift";
	
	
	private DateTime startTime;
	private TimeSpan giftInterval;
	
	private int giftIndex;
	private Transform button;
	
	/// <summary>
	/// Gift waits in minutes, used in order by giftIndex and wrapping back to 10 after 1440.
	/// </summary>
	private int[] GIFT_TIME = new int[]{10, 20, 40, 60, 120, 240, 480, 720, 1440};
	/// <summary>
	/// Update countdown for label refreshes. At -1, --timer keeps going negative and never reaches
	/// zero, so refreshes stop.
	/// </summary>
	private int timer = 60;
	
	private const string GIFT_REWARD = "giftreward";
	private int REWARD = 50;
	
	protected override void onStart() {
		base.onStart();
		lblTimer = transform.FindChild("lblTimer").GetComponent<tk2dTextMesh>();
		
		string timer = PlayerPrefs.GetString(GIFT_TIMER, string.Empty);
		giftIndex = PlayerPrefs.GetInt(NEXT_GIFT, 0);
		
		// On first run, starts the clock now, stores it and schedules a notification for the first
		// gift.
		if(timer == string.Empty) {
			startTime = DateTime.Now;
			saveTime();
			sendNotification();
		} else {
			// The stored string holds DateTime.ToBinary output written by saveTime.
			long l = Convert.ToInt64(timer);
			startTime = DateTime.FromBinary(l);
		}
		
		GetComponent<tk2dUIItem>().enabled = false;
		ignoreTimeScale = true;
		
		// TimeSpan(hours, minutes, seconds): index 0 gives a 10-minute wait.
		giftInterval = new TimeSpan(0, GIFT_TIME[giftIndex], 0);
	
		updateLabel();
		
		button = transform.FindChild("ButtonGraphic");
	}
	
	private void sendNotification() {
		// Converts minutes to seconds: index 2 (40 minutes) schedules the notification 2400
		// seconds ahead.
		gameModel.notifications.send(GIFT_TIME[giftIndex] * 60);
	}
	
	private void saveTime() {
		PlayerPrefs.SetString(GIFT_TIMER, startTime.ToBinary().ToString());
		PlayerPrefs.Save();
	}
	
	protected override void onUpdate() {
		base.onUpdate();
		
		if(--timer == 0) {
			timer = 60;
			updateLabel();
		}
	}
	
	private void updateLabel() {
		// Remaining time is the wait minus the elapsed time. For example, 10 minutes minus 3m20s
		// elapsed is shown as 0:06:40.
		TimeSpan newTime = giftInterval - (DateTime.Now - startTime);
		
		if(newTime.TotalSeconds < 0) {
			lblTimer.text = string.Empty;
			GetComponent<tk2dUIItem>().enabled = true;
			timer = -1;
			transform.FindChild("ButtonGraphic").GetComponent<JumpAnimation>().enabled = true;
			gameModel.giftEnable = true;
		} else {
			// Hours are not wrapped, so the 1440-minute wait starts near 23:59:59.
			lblTimer.text = (int)newTime.TotalHours + ":" + newTime.Minutes.ToString().PadLeft(2, '0')+":"+newTime.Seconds.ToString().PadLeft(2, '0');	
			gameModel.giftEnable = false;
		}
	}
	
	private void hideReward() {
		SpriteUtil.setX(reward, -2.64f);
		reward.gameObject.SetActive(true);
	}
	
	private void claimGift() {
		AnalyticManager.Instance.logEvent("claim gift", "time", "min" + GIFT_TIME[giftIndex]);
		
		giftIndex++;
		// Wraps after the last entry, so index 8 returns to 0.
		if(giftIndex > GIFT_TIME.Length-1) {
			giftIndex = 0;
		}
		
		PlayerPrefs.SetInt(NEXT_GIFT, giftIndex);
		
		
		// The next wait gets two extra seconds on top of its minutes.
		giftInterval = new TimeSpan(0, GIFT_TIME[giftIndex], 2);
		sendNotification();
		
		startTime = DateTime.Now;
		saveTime();
		
		
		// Label refreshes stay stopped until showGift resets the counter.
		timer = -1;
		
		button.GetComponent<JumpAnimation>().stop();
		button.GetComponent<JumpAnimation>().enabled = false;
		
		reward.gameObject.SetActive(true);
		crystal.gameObject.SetActive(true);
		
		// Sequence: the button shrinks, the crystal grows in after 0.4 s, then showRacoon runs,
		// then showGift.
		LeanTween.scale(button.gameObject, new Vector3(0, 0, 1), 0.5f).setEase(LeanTweenType.easeInBack);
		LeanTween.scale(crystal.gameObject, new Vector3(1, 1, 1), 0.5f).setEase(LeanTweenType.easeOutBack).setFrom(Vector3.zero).setDelay(0.4f).setOnComplete(showRacoon);
		
		
		
		reward.gameObject.SetActive(false);
		
		lblTimer.text = string.Empty;
		
		// Uses the stored reward, or 100 if none is stored, then stores 50. So the first claim
		// gives 100 and later claims give 50.
		REWARD = PlayerPrefs.GetInt(GIFT_REWARD, 100);
		PlayerPrefs.SetInt(GIFT_REWARD, 50);
		PlayerPrefs.Save();
		reward.GetComponent<tk2dTextMesh>().text = "+"+REWARD;
		gameModel.debitCrystals(REWARD);
		
		GetComponent<tk2dUIItem>().enabled = false;
	}
	
	private void showRacoon() {
		// setRepeat(2) with ping-pong moves enot out to the target and back.
		LeanTween.moveLocal(enot.gameObject, new Vector3(-0.466f, -0.342f, -0.1f), 0.5f).setRepeat(2).setLoopPingPong();
		LeanTween.moveLocal(crystal.gameObject, new Vector3(-1.96f, -2.14f, -0.1f), 0.5f).setDelay(0.5f);
		LeanTween.delayedCall(0.7f, ()=>{reward.gameObject.SetActive(true);});
		SoundManager.PlaySound(SoundManager.GameAudio.giftReward);
		// The reward label rises 0.9 over 1 s after a 0.7 s delay, and completion calls showGift.
		LeanTween.moveLocalY(reward.gameObject, reward.localPosition.y + 0.9f, 1f).setDelay(0.7f).setEase(LeanTweenType.easeInSine).setOnComplete(showGift);
	}
	
	private void showGift() {
		// Restarting the counter and calling updateLabel shows the new countdown at once.
		timer = 60;
		updateLabel();
		reward.gameObject.SetActive(false);
		
		LeanTween.scale(button.gameObject, new Vector3(1, 1, 1), 0.5f).setEase(LeanTweenType.easeOutBack);
	} 
}
