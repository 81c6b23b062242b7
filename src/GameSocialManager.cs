/*
 * Registers Google Play Games and Facebook as the active social platforms and answers combined
 * queries over them: which platforms are logged in, whether all of them are, and whether any is
 * busy logging in. Leaderboard, achievement and UI calls are forwarded only to the Google
 * platform. initialize must run before the other calls, because the active list and the platforms
 * are created there.
 */
using System.Collections.Generic;
using UnityEngine;

using NLib;

public class GameSocialManager : SocialManager<GameSocialManager>
{
    /// <summary>
    /// The registration order sets the order of getLoggedInPlatforms results: Google first, then
    /// Facebook.
    /// </summary>
    List<SocialPlatform.ePlatform> m_activePlatforms = new List<SocialPlatform.ePlatform>();

    public GameSocialManager() {

    }

    public void initialize() {
        initActivePlatforms();
    }

    void initActivePlatforms() {
        m_activePlatforms.Add(SocialPlatform.ePlatform.GoogleGamePlay);
        // The creation callbacks are empty, so init success and login state are not tracked here.
        createPlatform<GameSocialGoogle>((bool succes, bool logged) => {
        });

        m_activePlatforms.Add(SocialPlatform.ePlatform.Facebook);
        createPlatform<GameSocialFaceBook>((bool succes, bool logged) => {
        });
    }

    public List<SocialPlatform.ePlatform> getLoggedInPlatforms() {
        List<SocialPlatform.ePlatform> loggedIns = new List<SocialPlatform.ePlatform>();

        foreach (var platform in m_activePlatforms) {
            // The login state is queried through the singleton instance, not through this object.
            if (MonoSingleton<GameSocialManager>.instance.isLoggedIn(platform)) {
                loggedIns.Add(platform);
            }
        }
        return loggedIns;
    }

    public bool isLogining() {
        foreach (var platform in m_activePlatforms) {
            if (isLogining(platform)) {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Only Google and Apple report a real flag; Facebook, GameCenter and any other platform return
    /// false here.
    /// </summary>
    public bool isLogining(SocialPlatform.ePlatform platform) {
        if (platform == SocialPlatform.ePlatform.GoogleGamePlay) {
            var social = getPlatform<GameSocialGoogle>(SocialPlatform.ePlatform.GoogleGamePlay);
            return social.isLogining;
        }
        else if (platform == SocialPlatform.ePlatform.Apple) {
            var social = getPlatform<GameSocialApple>(SocialPlatform.ePlatform.Apple);
            return social.isLogining;
        }
        else if (platform == SocialPlatform.ePlatform.Facebook) {
            return false;
        }
        else if (platform == SocialPlatform.ePlatform.GameCenter) {
            return false;
        }
        return false;
    }

    public bool isAllLoggedIn() {
        var loggedIns = getLoggedInPlatforms();
        // True only when every active platform is logged in; with the two registered here, both
        // must be.
        return loggedIns.Count == m_activePlatforms.Count;
    }

    public int getLoggedInCount() {
        var loggedIns = getLoggedInPlatforms();
        return loggedIns.Count;
    }

    public void setLeaderboard(long caughtFishCount) {
        getPlatform<GameSocialGoogle>(SocialPlatform.ePlatform.GoogleGamePlay).setLeaderboard(caughtFishCount);
    }

    public void setAchievementCaughtFishCount() {
        getPlatform<GameSocialGoogle>(SocialPlatform.ePlatform.GoogleGamePlay).setAchievementCaughtFishCount();
    }

    public void setAchievementCaughtFish(int fishId) {
        getPlatform<GameSocialGoogle>(SocialPlatform.ePlatform.GoogleGamePlay).setAchievementCaughtFish(fishId);
    }

    public void showLeaderboardUI() {
        // A null callback is passed, so the result, including the offline case, is discarded.
        getPlatform<GameSocialGoogle>(SocialPlatform.ePlatform.GoogleGamePlay).showLeaderboardUI(null);
    }

    public void showAchievementsUI() {
        getPlatform<GameSocialGoogle>(SocialPlatform.ePlatform.GoogleGamePlay).showAchievementsUI(null);
    }
}
