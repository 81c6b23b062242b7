// Stand-in for UnityEngine.Social (Unity engine): hands the platform UIs on to the active platform, else only logs them.
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
	public static class Social
	{
		public static ISocialPlatform Active { get; set; }

		public static void ShowAchievementsUI() { if (Active != null) Active.ShowAchievementsUI(); else Debug.Log("Social.ShowAchievementsUI"); }
		public static void ShowLeaderboardUI() { if (Active != null) Active.ShowLeaderboardUI(); else Debug.Log("Social.ShowLeaderboardUI"); }
	}
}
