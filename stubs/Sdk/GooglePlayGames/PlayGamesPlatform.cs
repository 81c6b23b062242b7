// Stand-in for GooglePlayGames.PlayGamesPlatform (Google Play Games plugin 0.9/0.10). No network: sign-in succeeds as the
// local player on a later frame; scores and achievement progress are kept in memory; saved games go to a file.
using System;
using System.Collections.Generic;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.SavedGame;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform
	{
		public const string localUserId = "local";
		public const string localUserName = "Player";

		static PlayGamesPlatform s_instance;

		/// <summary>Best score reported to each leaderboard id.</summary>
		public static readonly Dictionary<string, long> reportedScores = new Dictionary<string, long>();
		/// <summary>Highest progress (0..100) reported for each achievement id.</summary>
		public static readonly Dictionary<string, double> reportedProgress = new Dictionary<string, double>();
		/// <summary>The platform UIs opened, in order: "achievements" or "leaderboard".</summary>
		public static readonly List<string> shownUIs = new List<string>();

		readonly PlayGamesClientConfiguration m_configuration;
		readonly PlayGamesLocalUser m_localUser;
		readonly SavedGameClient m_savedGameClient;
		bool m_authenticated;

		public static bool DebugLogEnabled { get; set; }
		public static PlayGamesPlatform Instance => s_instance ?? (s_instance = new PlayGamesPlatform(PlayGamesClientConfiguration.DefaultConfiguration));

		PlayGamesPlatform(PlayGamesClientConfiguration configuration)
		{
			m_configuration = configuration;
			m_localUser = new PlayGamesLocalUser(this);
			m_savedGameClient = new SavedGameClient(this);
		}

		// Ignored once the instance exists, as in the plugin.
		public static void InitializeInstance(PlayGamesClientConfiguration configuration)
		{
			if (s_instance == null) s_instance = new PlayGamesPlatform(configuration);
		}

		public static PlayGamesPlatform Activate() => (PlayGamesPlatform)(Social.Active = Instance);

		public ILocalUser localUser => m_localUser;
		/// <summary>Null unless the configuration enabled saved games.</summary>
		public ISavedGameClient SavedGame => m_configuration.EnableSavedGames ? m_savedGameClient : null;

		public void Authenticate(Action<bool, string> callback, bool silent = false)
		{
			SdkHost.post(() => {
				m_authenticated = true;
				callback?.Invoke(true, null);
			});
		}

		public bool IsAuthenticated() => m_authenticated;
		public string GetUserId() => m_authenticated ? localUserId : "0";
		public string GetUserDisplayName() => m_authenticated ? localUserName : string.Empty;
		public string GetUserImageUrl() => m_authenticated ? string.Empty : null;   // the local player has no picture

		public void ReportScore(long score, string board, Action<bool> callback)
		{
			if (m_authenticated && (!reportedScores.TryGetValue(board, out long best) || best < score)) reportedScores[board] = score;
			answer(callback);
		}

		public void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			progress = Math.Min(progress, 100.0);
			if (m_authenticated && (!reportedProgress.TryGetValue(achievementID, out double reported) || reported < progress))
				reportedProgress[achievementID] = progress;
			answer(callback);
		}

		public void ShowAchievementsUI() { if (m_authenticated) shownUIs.Add("achievements"); }
		public void ShowLeaderboardUI() { if (m_authenticated) shownUIs.Add("leaderboard"); }

		void answer(Action<bool> callback)
		{
			bool success = m_authenticated;
			if (callback != null) SdkHost.post(() => callback(success));
		}

		internal static void reset()
		{
			s_instance = null;
			DebugLogEnabled = false;
			reportedScores.Clear();
			reportedProgress.Clear();
			shownUIs.Clear();
		}
	}
}
