// Stand-in for Assets.SimpleAndroidNotifications.NotificationManager (Simple Android Notifications): nothing is shown. The
// device keeps what is scheduled until it is cancelled, across app restarts: here in Notifications.json under persistentDataPath.
using System;
using System.Collections.Generic;
using System.IO;
using Assets.SimpleAndroidNotifications.Enums;
using Newtonsoft.Json;
using UnityEngine;

namespace Assets.SimpleAndroidNotifications
{
	public static class NotificationManager
	{
		static string file => Path.Combine(Application.persistentDataPath, "Notifications.json");

		/// <summary>The notifications scheduled on this device and not cancelled, oldest first.</summary>
		public static List<NotificationParams> scheduled =>
			File.Exists(file) ? JsonConvert.DeserializeObject<List<NotificationParams>>(File.ReadAllText(file)) : new List<NotificationParams>();

		public static int SendWithAppIcon(TimeSpan delay, string title, string message, Color smallIconColor,
			NotificationIcon smallIcon = NotificationIcon.Bell, bool silent = false)
		{
			return SendCustom(new NotificationParams {
				Delay = delay, Title = title, Message = message, Sound = !silent, SmallIcon = smallIcon, SmallIconColor = smallIconColor });
		}

		// Schedules it (in place of one with the same id) and returns its id, a new one when Id is 0.
		public static int SendCustom(NotificationParams notificationParams)
		{
			List<NotificationParams> all = scheduled;
			if (notificationParams.Id == 0)
			{
				foreach (var n in all) notificationParams.Id = Math.Max(notificationParams.Id, n.Id);
				notificationParams.Id++;
			}
			notificationParams.dueTime = DateTime.Now + notificationParams.Delay;
			all.RemoveAll(n => n.Id == notificationParams.Id);
			all.Add(notificationParams);
			save(all);
			return notificationParams.Id;
		}

		public static void CancelAll() => save(new List<NotificationParams>());

		static void save(List<NotificationParams> all) => File.WriteAllText(file, JsonConvert.SerializeObject(all));
	}
}
