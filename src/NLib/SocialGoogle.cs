/*
 * Signs the local player in to Google Play Games through the PlayGamesPlatform singleton and, on
 * success, records them as a SocialUser through the base class's setUser; it also posts
 * leaderboard scores and achievement progress. The login completion handler calls the stored
 * m_loginCallback, not the callback argument. Score and progress reports only trace their outcome,
 * so callers never learn whether a report succeeded.
 */
using System;
using GooglePlayGames;

namespace NLib
{
    /// <summary>
    /// Google Play Games: sign-in as the local player, leaderboard scores, achievements.
    /// </summary>
    public class SocialGoogle : SocialPlatform
    {
        public override ePlatform type
        {
            get { return ePlatform.GoogleGamePlay; }
        }

        public override bool isLoggedIn
        {
            // Asked of the plugin on every read; nothing is cached in this class.
            get { return PlayGamesPlatform.Instance.localUser.authenticated; }
        }

        public override void login(Action<bool, string> callback)
        {
            // Runs before Authenticate starts, because the completion handler below invokes
            // m_loginCallback rather than the callback passed in.
            base.login(callback);

            PlayGamesPlatform.Instance.localUser.Authenticate((bool success, string error) =>
            {
                if (success)
                {
                    var localUser = PlayGamesPlatform.Instance.localUser;

                    // A user is recorded only on success, and the local player is always created
                    // with isInvited false; a failed login sets no user here.
                    setUser(new SocialUser(type, localUser.id, localUser.userName, getUserImageUrl(), false));
                }

                Console.trace("Google login : {0} {1}", success, error);

                // A null stored callback is allowed, in which case the login result is only
                // traced.
                if (m_loginCallback != null)
                {
                    m_loginCallback(success, error);
                }
            });
        }

        public void setLeaderboard(long score, string leaderboardId)
        {
            // The result is only traced, so a failed report is neither retried nor passed back to
            // the caller.
            PlayGamesPlatform.Instance.ReportScore(score, leaderboardId, (bool success) =>
            {
                Console.trace("ReportScore {0} {1} : {2}", leaderboardId, score, success);
            });
        }

        /// <summary>
        /// percent is 0..100 (100 unlocks).
        /// </summary>
        public void setAchievement(string achievementId, float percent)
        {
            PlayGamesPlatform.Instance.ReportProgress(achievementId, percent, (bool success) =>
            {
                Console.trace("ReportProgress {0} {1} : {2}", achievementId, percent, success);
            });
        }
    }
}
