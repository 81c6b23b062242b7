// Stand-in helper for the SDK stand-ins (no Unity counterpart): next-frame delivery through Host.onFrame, and a reset of what
// they hold in memory.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class SdkHost
	{
		static readonly List<Action> s_pending = new List<Action>();
		static readonly List<Action> s_ready = new List<Action>();
		static int s_frame;
		static bool s_hooked;

		// Runs the action on a later frame, as the SDKs answer on the main thread once their work is done: what is posted
		// during frame N (or between frames) is made ready at the end of that frame and run at the end of the next one.
		internal static void post(Action action)
		{
			sync();
			s_pending.Add(action);
		}

		static void runFrame()
		{
			sync();
			Action[] ready = s_ready.ToArray();
			s_ready.Clear();
			foreach (Action action in ready)
			{
				try { action(); }
				catch (Exception e) { Debug.LogException(e); }
			}
			s_ready.AddRange(s_pending);
			s_pending.Clear();
		}

		// Hooks the frame once; a world made afresh (frame count gone back) drops the answers still waiting.
		static void sync()
		{
			if (!s_hooked) { s_hooked = true; Host.onFrame.Add(runFrame); }
			if (Time.frameCount < s_frame) { s_pending.Clear(); s_ready.Clear(); }
			s_frame = Time.frameCount;
		}

		/// <summary>A fresh app start for every SDK: waiting answers, sign-ins and recorded events are forgotten. What the
		/// device keeps, files under persistentDataPath (the saved games, the scheduled notifications), is left alone.</summary>
		public static void reset()
		{
			s_pending.Clear();
			s_ready.Clear();
			GoogleMobileAds.Api.MobileAds.reset();
			GoogleMobileAds.Api.RewardBasedVideoAd.reset();
			Facebook.Unity.FB.reset();
			GooglePlayGames.PlayGamesPlatform.reset();
			UnityEngine.Purchasing.StandardPurchasingModule.reset();
			Firebase.Analytics.FirebaseAnalytics.reset();
			FlurrySDK.Flurry.reset();
			MoreMountains.NiceVibrations.MMVibrationManager.reset();
		}
	}
}
