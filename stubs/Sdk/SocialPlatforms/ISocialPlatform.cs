// Stand-in for UnityEngine.SocialPlatforms.ISocialPlatform (Unity engine social API): what UnityEngine.Social hands on to
// the active platform.
namespace UnityEngine.SocialPlatforms
{
	public interface ISocialPlatform
	{
		void ShowAchievementsUI();

		void ShowLeaderboardUI();
	}
}
