// Stand-in for UnityEngine.SocialPlatforms.ISocialPlatform (Unity engine social API): what UnityEngine.Social hands on to
// the active platform.
using System;

namespace UnityEngine.SocialPlatforms
{
	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }

		void Authenticate(ILocalUser user, Action<bool> callback);

		void Authenticate(ILocalUser user, Action<bool, string> callback);

		void ReportProgress(string achievementID, double progress, Action<bool> callback);

		void ReportScore(long score, string board, Action<bool> callback);

		void ShowAchievementsUI();

		void ShowLeaderboardUI();
	}
}
