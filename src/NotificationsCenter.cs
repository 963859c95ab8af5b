/*
 * Wraps the NativePlugins notification service. The constructor registers alert, badge and sound
 * types. send(seconds) schedules a one-time local notification that fires that many seconds later,
 * with the localized "notification" text and platform settings.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using VoxelBusters.NativePlugins;
using VoxelBusters.DebugPRO;

public class NotificationsCenter {

	public NotificationsCenter () {
		NPBinding.NotificationService.RegisterNotificationTypes(NotificationType.Alert
			| NotificationType.Badge | NotificationType.Sound);
	}
	
	/// <summary>
	/// Returns the identifier the plugin gives the scheduled notification; send ignores it.
	/// </summary>
	private string ScheduleLocalNotification(CrossPlatformNotification _notification)
			{
				return NPBinding.NotificationService.ScheduleLocalNotification(_notification);
			}
	
	public void send(long _sec) {
		// NONE means the notification fires once instead of repeating.
		ScheduleLocalNotification(CreateNotification(_sec,
	                                       eNotificationRepeatInterval.NONE));
	}
	
	
	
	private CrossPlatformNotification CreateNotification(long _fireAfterSec, eNotificationRepeatInterval _repeatInterval)
	{
		// UserInfo carries a single "data" entry.
		IDictionary _userInfo =   new Dictionary<string, string>();
		_userInfo["data"]        =   "Trio";

		CrossPlatformNotification.iOSSpecificProperties _IOSPropertiesObj    =   new CrossPlatformNotification.iOSSpecificProperties();
		_IOSPropertiesObj.HasAction   =   true;
		// Read through GameModel.GetInstance() because this plain class has no gameModel field.
		_IOSPropertiesObj.AlertAction =   GameModel.GetInstance().locale.textByKey("notification");

		CrossPlatformNotification.AndroidSpecificProperties _androidPropertiesObj    =   new CrossPlatformNotification.AndroidSpecificProperties();
		_androidPropertiesObj.ContentTitle   =   "Trio";
		_androidPropertiesObj.TickerText     =   "";
		_androidPropertiesObj.LargeIcon     =   "freegift.png";

		// FireDate is local DateTime.Now plus the delay, so send(600) fires ten minutes after the
		// call.
		CrossPlatformNotification _notification =   new CrossPlatformNotification()
		{
			AlertBody    =   GameModel.GetInstance().locale.textByKey("notification"),
			FireDate        =   DateTime.Now.AddSeconds(_fireAfterSec),
			RepeatInterval  =   _repeatInterval,
			UserInfo        =   _userInfo,
			iOSProperties       =   _IOSPropertiesObj,
			AndroidProperties   =   _androidPropertiesObj
		};
		return _notification;
	}
}
