// Stand-in for Assets.SimpleAndroidNotifications.NotificationManager (Simple Android Notifications): nothing is shown; the
// scheduled notifications are kept in the scheduled list until cancelled.
using System;
using System.Collections.Generic;
using Assets.SimpleAndroidNotifications.Enums;
using UnityEngine;

namespace Assets.SimpleAndroidNotifications
{
	public static class NotificationManager
	{
		public static readonly List<NotificationParams> scheduled = new List<NotificationParams>();

		static int s_lastId;

		public static int SendWithAppIcon(TimeSpan delay, string title, string message, Color smallIconColor,
			NotificationIcon smallIcon = NotificationIcon.Bell, bool silent = false)
		{
			return SendCustom(new NotificationParams {
				Delay = delay, Title = title, Message = message, Sound = !silent, SmallIcon = smallIcon, SmallIconColor = smallIconColor });
		}

		// Schedules it (in place of one with the same id) and returns its id, a new one when Id is 0.
		public static int SendCustom(NotificationParams notificationParams)
		{
			if (notificationParams.Id == 0) notificationParams.Id = ++s_lastId;
			notificationParams.dueTime = DateTime.Now + notificationParams.Delay;
			Cancel(notificationParams.Id);
			scheduled.Add(notificationParams);
			return notificationParams.Id;
		}

		public static void Cancel(int id) => scheduled.RemoveAll(notification => notification.Id == id);
		public static void CancelAll() => scheduled.Clear();

		internal static void reset()
		{
			scheduled.Clear();
			s_lastId = 0;
		}
	}
}
