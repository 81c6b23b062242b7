/*
 * Schedules and cancels local Android notifications through the SimpleAndroidNotifications plugin.
 * Each send method schedules nothing while the Start or Logo scene is current, then sets the delay
 * to the time from now until endTime, with a fixed title, description, colour and event icon.
 */
using System;
using UnityEngine;
using NLib;
using Assets.SimpleAndroidNotifications;
using Assets.SimpleAndroidNotifications.Enums;

public class NotificationHelper
{
	public static void cancelAllNotify()
	{
		NotificationManager.CancelAll();
	}

	public static void sendDailyReserveNotify(DateTime endTime)
	{
		if (MonoSingleton<GameSceneManager>.instance.isCurrentScene(eScene.Start))
		{
			return;
		}
		if (MonoSingleton<GameSceneManager>.instance.isCurrentScene(eScene.Logo))
		{
			return;
		}

		// The delay is measured from local DateTime.Now, so endTime must be local time; an endTime
		// 30 minutes ahead gives a 30-minute delay.
		TimeSpan timeSpan = endTime - DateTime.Now;
		NotificationManager.SendWithAppIcon(timeSpan, StringHelper.get(eString.DailyReserveNotifyTitle), StringHelper.get(eString.DailyReserveNotifyDesc),
			new Color(0, 0.5f, 0), NotificationIcon.Event, false);
	}

	public static void sendAquariumGoldNotify(DateTime endTime)
	{
		if (MonoSingleton<GameSceneManager>.instance.isCurrentScene(eScene.Start))
		{
			return;
		}
		if (MonoSingleton<GameSceneManager>.instance.isCurrentScene(eScene.Logo))
		{
			return;
		}

		TimeSpan timeSpan = endTime - DateTime.Now;
		NotificationManager.SendWithAppIcon(timeSpan, StringHelper.get(eString.AquariumGoldeNotifyTitle), StringHelper.get(eString.AquariumGoldeNotifyDesc),
			new Color(0, 0.5f, 0), NotificationIcon.Event, false);
	}
}
