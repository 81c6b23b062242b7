// Stand-in for Assets.SimpleAndroidNotifications.NotificationParams (Simple Android Notifications): one scheduled notification.
using System;
using Assets.SimpleAndroidNotifications.Enums;
using UnityEngine;

namespace Assets.SimpleAndroidNotifications
{
	public class NotificationParams
	{
		public int Id;
		public TimeSpan Delay;
		public string Title;
		public string Message;
		public bool Sound = true;
		public NotificationIcon SmallIcon;
		public Color SmallIconColor;
		public DateTime dueTime;   // when it was sent, plus Delay
	}
}
