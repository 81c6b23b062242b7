/*
 * Connects a social base class to Google Play Games: it configures and activates the platform,
 * opens the achievements and leaderboard screens (logging in first if needed), unlocks
 * achievements from table rows, and saves or loads the game through Saved Games. m_isLogining
 * serves as a single busy flag covering both login and each Saved Games request; while it is set,
 * further save, load or UI-with-login requests do nothing and never call their callback.
 * m_callback holds the caller's callback for the current save or load. It is set when the save
 * file is opened and is invoked by whichever later callback ends the chain. Saving runs
 * saveToCloud → open → saveWithAutomaticConflictResolutionCallback → saveGame → saveGameCallback.
 * Loading runs loadFromCloud → loadWork → existData → user confirmation → open → loadGame →
 * loadGameCallback.
 */
using UnityEngine;

using NLib;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.SavedGame;

public class GameSocialGoogle : SocialGoogle
{
    private System.Action<eSocialResult> m_callback;
    private bool m_isLogining;

    public GameSocialGoogle() {
    }

    public bool isLogining {
        get { return m_isLogining; }
    }

    /// <summary>
    /// Saved Games must be enabled in the configuration before activation, or the SavedGame client
    /// used below is not available. The method does not sign in; it reports true and whatever login
    /// state already exists.
    /// </summary>
    public override void initialize(System.Action<bool, bool> callback) {
        Console.trace("GameSocialGoogle config");
        var config = new PlayGamesClientConfiguration.Builder()
            .EnableSavedGames()
            .Build();

        Console.trace("GameSocialGoogle InitializeInstance");
        PlayGamesPlatform.InitializeInstance(config);

        // recommended for debugging:
        Console.trace("GameSocialGoogle DebugLogEnabled");
        PlayGamesPlatform.DebugLogEnabled = true;

        // Activate the Google Play Games platform
        Console.trace("GameSocialGoogle Activate");
        PlayGamesPlatform.Activate();

        if (callback != null) {
            callback(true, isLoggedIn);
        }
    }

    protected override string getUserImageUrl() {
        return PlayGamesPlatform.Instance.GetUserImageUrl();
    }

    public void showAchievementsUI(System.Action<eSocialResult> callback) {
        // An offline device is reported with eSocialResult.InternetReachable before any login
        // attempt.
        if (SystemHelper.isInternetReachable() == false) {
            if (callback != null) {
                callback(eSocialResult.InternetReachable);
            }
        }
        else {
            if (isLoggedIn) {
                UnityEngine.Social.ShowAchievementsUI();

                if (callback != null) {
                    callback(eSocialResult.Success);
                }
            }
            else if (m_isLogining == false) {
                // A loading indicator is shown during the login and is dismissed in the login
                // callback whatever the outcome.
                var gameLoadingContainer = new GameLoadingContainer();
                var lodingItem = new GameLoadingItem();

                gameLoadingContainer.add(lodingItem);
                gameLoadingContainer.start();

                m_isLogining = true;
                // The achievements screen is opened only after a successful login; a failed login
                // reports Fail.
                login((bool result, string error) => {
                    lodingItem.done(null);

                    if (result) {
                        UnityEngine.Social.ShowAchievementsUI();

                        if (callback != null) {
                            callback(eSocialResult.Success);
                        }
                    }
                    else {
                        if (callback != null) {
                            callback(eSocialResult.Fail);
                        }
                    }

                    m_isLogining = false;
                });
            }
        }
    }

    public void showLeaderboardUI(System.Action<eSocialResult> callback) {
        if (SystemHelper.isInternetReachable() == false) {
            if (callback != null) {
                callback(eSocialResult.InternetReachable);
            }
        }
        else {
            if (isLoggedIn) {
                UnityEngine.Social.ShowLeaderboardUI();
                if (callback != null) {
                    callback(eSocialResult.Success);
                }
            }
            else if (m_isLogining == false) {
                // This mirrors showAchievementsUI: the same loading indicator, login and busy-flag
                // handling, but it opens the leaderboard screen.
                var gameLoadingContainer = new GameLoadingContainer();
                var lodingItem = new GameLoadingItem();

                gameLoadingContainer.add(lodingItem);
                gameLoadingContainer.start();

                m_isLogining = true;
                login((bool result, string error) => {
                    lodingItem.done(null);

                    if (result) {
                        UnityEngine.Social.ShowLeaderboardUI();

                        if (callback != null) {
                            callback(eSocialResult.Success);
                        }
                    }
                    else {
                        if (callback != null) {
                            callback(eSocialResult.Fail);
                        }
                    }

                    m_isLogining = false;
                });
            }
        }
    }

    public void setLeaderboard(long caughtFishCount) {
        // The fixed id string is passed to the base-class overload together with the score.
        setLeaderboard(caughtFishCount, "YOUR_LEADERBOARD_ID");
    }

    /// <summary>
    /// Every CaughtFishCount row whose threshold is at or below the user's count is set to 100 on
    /// each call, including rows that are already unlocked. For example, with a count of 25 and
    /// rows of 10 and 50, only the 10 row is set.
    /// </summary>
    public void setAchievementCaughtFishCount() {
        AchievementsTable _table = GameTableManager.instance.getTable<AchievementsTable>((int)eTable.Achievements);
        var enumerator = _table.getEnumerator();

        while (enumerator.MoveNext()) {
            var _row = (enumerator.Current.Value as AchievementsRow);

            if (_row.achievementType != eAchievementType.CaughtFishCount) {
                continue;
            }

            if (User.instance.userInfo.caughtFishCount < _row.value) {
                continue;
            }

            setAchievement(_row.achievementId, 100.0f);
        }
    }

    /// <summary>
    /// Only CaughtFish rows whose value equals fishId are unlocked, so two rows for the same fish
    /// are both set.
    /// </summary>
    public void setAchievementCaughtFish(int fishId) {
        AchievementsTable _table = GameTableManager.instance.getTable<AchievementsTable>((int)eTable.Achievements);
        var enumerator = _table.getEnumerator();

        while (enumerator.MoveNext()) {
            var _row = (enumerator.Current.Value as AchievementsRow);

            if (_row.achievementType != eAchievementType.CaughtFish) {
                continue;
            }

            if (fishId != _row.value) {
                continue;
            }

            setAchievement(_row.achievementId, 100.0f);
        }
    }

    public void saveToCloud(System.Action<eSocialResult> callback) {
        if (SystemHelper.isInternetReachable() == false) {
            if (callback != null) {
                callback(eSocialResult.InternetReachable);
            }
        }
        else if (isLoggedIn == false) {
            if (m_isLogining == false) {
                m_isLogining = true;
                login((bool result, string error) => {
                    // The flag is cleared after login and set again right away before the save
                    // file is opened, so the busy window stays closed.
                    m_isLogining = false;
                    if (result) {
                        m_isLogining = true;
                        openWithAutomaticConflictResolution(callback, saveWithAutomaticConflictResolutionCallback);
                    }
                    else {
                        if (callback != null) {
                            callback(eSocialResult.Fail);
                        }
                    }
                });
            }
        }
        else if (m_isLogining == false) {
            m_isLogining = true;
            openWithAutomaticConflictResolution(callback, saveWithAutomaticConflictResolutionCallback);
        }
    }

    public void loadFromCloud(System.Action<eSocialResult> callback) {
        if (SystemHelper.isInternetReachable() == false) {
            if (callback != null) {
                callback(eSocialResult.InternetReachable);
            }
        }
        else if (isLoggedIn == false) {
            if (m_isLogining == false) {
                m_isLogining = true;

                login((bool loginResult, string error) => {
                    m_isLogining = false;

                    if (loginResult) {
                        loadWork(callback);
                    }
                    else {
                        if (callback != null) {
                            callback(eSocialResult.Fail);
                        }
                    }
                });
            }
        }
        else {
            // The logged-in path skips the busy check here because loadWork performs it.
            loadWork(callback);
        }
    }

    void loadWork(System.Action<eSocialResult> callback) {
        if (m_isLogining == false) {
            m_isLogining = true;
            // existData treats a played-time tick of 0 as no cloud save.
            existData((bool result) => {
                m_isLogining = false;

                if (result) {
                    m_isLogining = true;

                    getSavedDataTime((long tick) => {
                        m_isLogining = false;

                        // The save stores DateTime.Now.Ticks as the played time, so reading those
                        // ticks back as a DateTime recovers the moment of saving.
                        var dataTime = new System.DateTime(tick);

                        // Only the yes action continues the load; choosing no leaves the busy flag
                        // clear and never invokes the caller's callback.
                        GameMsgManager.instance.addMsg(new MsgYesNoMessageWindow(
                            string.Format(StringHelper.get(eString.MsgAskLoad), dataTime.ToString("MMM dd, yyyy(H:mm:ss)")),
                            () => {
                                m_isLogining = true;
                                openWithAutomaticConflictResolution(callback, loadWithAutomaticConflictResolutionCallback);
                            },
                            null
                        ));
                    });
                }

                else {
                    if (callback != null) {
                        callback(eSocialResult.NoCloudData);
                    }
                }
            });
        }
    }

    void openWithAutomaticConflictResolution(System.Action<eSocialResult> callback, System.Action<SavedGameRequestStatus, ISavedGameMetadata> cloudCallback) {
        m_callback = callback;
        // Reads from the network only. Because the played time holds the save timestamp,
        // UseLongestPlaytime picks the most recently saved conflicting copy.
        PlayGamesPlatform.Instance.SavedGame.OpenWithAutomaticConflictResolution(GameConstants.SaveFileName, DataSource.ReadNetworkOnly, ConflictResolutionStrategy.UseLongestPlaytime, cloudCallback);
    }

    void saveWithAutomaticConflictResolutionCallback(SavedGameRequestStatus status, ISavedGameMetadata meta) {
        m_isLogining = false;

        if (status == SavedGameRequestStatus.Success) {
            m_isLogining = true;
            // The user state is saved first, and then the serializer reads all data back to build
            // the bytes that are uploaded.
            User.instance.saveAll();

            var serializer = new UserDataSerializer();
            serializer.readAllData();

            // The current clock ticks are written as total played time, which getSavedDataTime
            // later reads as the save date.
            saveGame(meta, serializer.getParseCloudDataToByte(), new System.TimeSpan(System.DateTime.Now.Ticks));
        }
        else {
            if (m_callback != null) {
                m_callback(eSocialResult.Fail);
            }
        }
    }

    void saveGame(ISavedGameMetadata game, byte[] savedData, System.TimeSpan totalPlaytime) {
        ISavedGameClient savedGameClient = PlayGamesPlatform.Instance.SavedGame;

        var builder = new SavedGameMetadataUpdate.Builder();
        builder = builder
            .WithUpdatedPlayedTime(totalPlaytime)
            .WithUpdatedDescription(System.DateTime.Now.ToString());

        SavedGameMetadataUpdate updatedMetadata = builder.Build();

        savedGameClient.CommitUpdate(game, updatedMetadata, savedData, saveGameCallback);
    }

    void saveGameCallback(SavedGameRequestStatus status, ISavedGameMetadata meta) {
        m_isLogining = false;

        if (status == SavedGameRequestStatus.Success) {
            if (m_callback != null) {
                m_callback(eSocialResult.Success);
            }
        }
        else {
            if (m_callback != null) {
                m_callback(eSocialResult.Fail);
            }
        }
    }

    void loadWithAutomaticConflictResolutionCallback(SavedGameRequestStatus status, ISavedGameMetadata meta) {
        // On success the busy flag stays set until loadGameCallback clears it.
        if (status == SavedGameRequestStatus.Success) {
            loadGame(meta);
        }
        else {
            m_isLogining = false;

            if (m_callback != null) {
                m_callback(eSocialResult.Fail);
            }
        }
    }

    void loadGame(ISavedGameMetadata meta) {
        ISavedGameClient savedGameClient = PlayGamesPlatform.Instance.SavedGame;
        savedGameClient.ReadBinaryData(meta, loadGameCallback);
    }

    void loadGameCallback(SavedGameRequestStatus status, byte[] data) {
        m_isLogining = false;

        // Empty or missing data reports NoCloudData whatever the status is.
        if (data == null || data.Length == 0) {
            if (m_callback != null) {
                m_callback(eSocialResult.NoCloudData);
            }
        }
        else {
            if (status == SavedGameRequestStatus.Success) {
                // The bytes are handed to the LoadData scene. Success is reported as soon as the
                // scene load starts, not when it finishes.
                var container = new GameSceneLoadingContainer();
                var param = new LoadDataLoadSceneData();

                param.data = data;
                var gameLoadingItemLoadScene = new GameLoadingItemLoadScene(eScene.LoadData, param);

                container.add(gameLoadingItemLoadScene);
                container.start();

                if (m_callback != null) {
                    m_callback(eSocialResult.Success);
                }
            }
            else {
                if (m_callback != null) {
                    m_callback(eSocialResult.Fail);
                }
            }
        }
    }

    void existData(System.Action<bool> callback) {
        getSavedDataTime((long tick) => {
            callback(tick == 0 ? false : true);
        });
    }

    public void getSavedDataTime(System.Action<long> callback) {
        // An offline or logged-out state yields 0, which existData reads as no cloud save.
        if (SystemHelper.isInternetReachable() == false || isLoggedIn == false) {
            if (callback != null) {
                callback(0);
            }
            return;
        }

        ISavedGameClient savedGameClient = PlayGamesPlatform.Instance.SavedGame;
        // The save file is opened only to read its metadata; a failed open also yields 0.
        savedGameClient.OpenWithAutomaticConflictResolution(GameConstants.SaveFileName, DataSource.ReadNetworkOnly, ConflictResolutionStrategy.UseLongestPlaytime, (SavedGameRequestStatus status, ISavedGameMetadata meta) => {
            if (status == SavedGameRequestStatus.Success) {
                callback(meta.TotalTimePlayed.Ticks);
            }
            else {
                callback(0);
            }
        });
    }
}
