/*
 * Integer codes for screenshot, failed-ad, video-reward and purchase-complete events.
 */
using UnityEngine;

public class GameEvents{
	public static int CREATE_SCRENSHOT = 1;
	public static int FAILED_AD = 2;
	public static int VIDEO_REWARD = 3;
	public static int PURCHASE_COMPLETE = 4;
}
