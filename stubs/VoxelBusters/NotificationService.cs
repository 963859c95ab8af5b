// Stand-in for the VoxelBusters local notifications: each scheduled one gets an id, is kept and printed.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace VoxelBusters.NativePlugins {
	[Flags]
	public enum NotificationType { Alert = 1, Badge = 2, Sound = 4 }
	public enum eNotificationRepeatInterval { NONE }

	public class CrossPlatformNotification {
		public string AlertBody;
		public DateTime FireDate;
		public eNotificationRepeatInterval RepeatInterval;
		public IDictionary UserInfo;
		public iOSSpecificProperties iOSProperties;
		public AndroidSpecificProperties AndroidProperties;

		public class iOSSpecificProperties {
			public bool HasAction;
			public string AlertAction;
		}

		public class AndroidSpecificProperties {
			public string ContentTitle;
			public string TickerText;
			public string LargeIcon;
		}
	}

	public class NotificationService {
		public static readonly Dictionary<string, CrossPlatformNotification> Scheduled = new Dictionary<string, CrossPlatformNotification>();
		private static int lastId;

		public void RegisterNotificationTypes(NotificationType _types) {
			Debug.Log("Notification types: " + _types);
		}

		/// <summary>
		/// Here ids come from a counter shared by all instances, starting at 1, and notifications
		/// are only stored and printed, never handed to the device.
		/// </summary>
		public string ScheduleLocalNotification(CrossPlatformNotification _notification) {
			string id = (++lastId).ToString();
			Scheduled[id] = _notification;
			Debug.Log("Notification " + id + " at " + _notification.FireDate.ToString("yyyy-MM-dd HH:mm:ss") + ": " + _notification.AlertBody);
			return id;
		}
	}
}
