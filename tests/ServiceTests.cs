/*
 * Drives the outside services through the game's wrappers and reads back what those library
 * classes expose: the ad manager's showing state, the analytics loggedEvents, PlayGamesPlatform's
 * reported scores and progress, NotificationManager's scheduled list and the purchase module's
 * paid answer. Each test reaches its service by clicking the game's own buttons, so the path from
 * the UI to the wrapper is exercised too.
 */
using System;
using System.IO;
using Assets.SimpleAndroidNotifications;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;
using Analytics = Firebase.Analytics.FirebaseAnalytics;

/// <summary>
/// The outside services through the game's own wrappers, each reaching its stand-in: a rewarded ad, no-ads, in-app
/// purchases, cloud save and load, the leaderboard and achievements, notifications and analytics.
/// </summary>
public class ServiceTests : GameTest
{
    const string c_fishingButton = "Canvas/Main/Bottom/FishingButton";

    static PlayScene playScene => GameSceneManager.instance.getCurrentScene<PlayScene>();
    static FishingStateMachine fishing => playScene.fishingMgr;
    /// <summary>
    /// Adds up the three upgrade levels, so a free upgrade on any of them raises the total by one.
    /// </summary>
    static int upgradeLevels => user.userRod.level + user.userReel.level + user.userFishLine.level;

    /// <summary>
    /// Counts the quest slots that include fish 1 or fish 2. Swapping one of those quests lowers
    /// the count by one.
    /// </summary>
    static int questsStarted() => Array.FindAll((eQuestSlot[])Enum.GetValues(typeof(eQuestSlot)),
        slot => user.userQuest.containFishId(slot, 1) || user.userQuest.containFishId(slot, 2)).Length;

    static void click(string path)
    {
        Assert.True(Host.click(path), path);
        Host.wait(0.5f);
    }

    [Fact]
    public void aRewardedAdGivesAFreeUpgradeOnceItHasPlayed()
    {
        startPlaying(400);
        click("WindowButtons/BoxMenu");
        // The upgrade tutorial's press (rod to level 2, 200 gold left) turns both of the row's buttons off; the reel's
        // upgrade then refreshes the list, and the rod, short of gold, offers its ad again.
        waitUntil(() => TutorialManager.instance.current is ClickTutorial, 3f);
        Host.wait(1f);
        click("UIUpgradeLayoutGroupItem(Clone)/Upgrade");
        waitUntil(() => TutorialManager.instance.current == null, 3f);
        // Upgrades the second row of the list directly, which leaves 100 gold.
        GameUIManager.instance.getWindowByPath<UIBoxMenuWindow>("UI/Window/UIBoxMenuWindow/UIBoxMenuWindow")
            .GetComponentsInChildren<UIUpgradeLayoutGroupItem>()[1].onUpgrade();
        Assert.Equal(100, user.userCurrency.gold);
        int levels = upgradeLevels;
        // Keeps the source that is playing so the check after the ad can confirm that this same
        // music resumes.
        AudioSource music = Array.Find(SoundManager.instance.GetComponentsInChildren<AudioSource>(), s => s.isPlaying);
        Assert.Equal("BgmHole", music?.clip?.name);

        Assert.True(Host.click("UIUpgradeLayoutGroupItem(Clone)/AdsContent/AdsUpgrade"));
        // The ad plays: sound is paused and nothing is given yet.
        Assert.True(GameAdsManager.instance.isShowing);
        Assert.DoesNotContain(SoundManager.instance.GetComponentsInChildren<AudioSource>(), s => s.isPlaying);
        Assert.Equal(levels, upgradeLevels);
        waitUntil(() => !GameAdsManager.instance.isShowing, 3f);

        // After the ad, exactly one level is added and no gold is spent. The music plays again,
        // and the reward event has been logged.
        Assert.Equal(levels + 1, upgradeLevels);
        Assert.Equal(100, user.userCurrency.gold);
        Assert.True(music.isPlaying);
        Assert.Contains("EventAds AdsReward=AdsRewardUpgrade", Analytics.loggedEvents);
        noErrors();
    }

    [Fact]
    public void noAdsHidesTheAdOffersAndMakesAnAdRewardFree()
    {
        startPlaying();
        GameAdsManager.instance.noAds();
        // With no gold, an upgrade would normally offer its ad. After noAds, that offer is
        // missing.
        user.userCurrency.decreaseGold(user.userCurrency.gold);
        click("WindowButtons/BoxMenu");
        Assert.Null(Host.find("AdsContent/AdsUpgrade"));
        click("UIBoxMenuWindow/Close");
        user.userQuest.addFishId(1);
        user.userQuest.addFishId(2);
        int started = questsStarted();

        click("WindowButtons/Book");
        click("UIQuestLayoutGroupItem(Clone)/Skip");

        // That quest is swapped for a fresh one at once, without an ad.
        Assert.Equal(started - 1, questsStarted());
        Assert.Contains(StringHelper.get(eString.MsgChangedQuest), Host.screen());
        // No ad event is logged, so the skip happened without an ad.
        Assert.DoesNotContain(Analytics.loggedEvents, e => e.StartsWith("EventAds"));
        noErrors();
    }

    [Fact]
    public void aPurchaseAnsweredUnpaidGrantsNothing()
    {
        startPlaying();
        long gold = user.userCurrency.gold;
        click("Top/Info/Shop");

        // Without the paid answer set, the purchase comes back unpaid, so no gold is added and the
        // purchasing flag is cleared.
        click("UIShopInAppLayoutGroupItem(Clone)/Buy");
        Host.wait(0.5f);

        Assert.Equal(gold, user.userCurrency.gold);
        Assert.False(InAppManager.instance.isPurchasing);
        noErrors();
    }

    [Fact]
    public void aPurchaseAnsweredPaidGrantsItsGold()
    {
        startPlaying();
        long gold = user.userCurrency.gold;
        click("Top/Info/Shop");

        // Only the next purchase is answered as paid.
        StandardPurchasingModule.answerNextPurchasePaidForTest();
        click("UIShopInAppLayoutGroupItem(Clone)/Buy");

        // The first in-app item is the gold bag: 5,000 gold.
        Assert.Equal(gold + 5000, user.userCurrency.gold);
        noErrors();
    }

    [Fact]
    public void aCloudSaveLoadedIntoAFreshProfileBringsTheProgressBack()
    {
        startPlaying();
        user.userCurrency.increaseGold(1234);
        long gold = user.userCurrency.gold;
        click("Top/Option");
        // Uploads the current progress, including the added 1234 gold.
        click("CloudSave");

        // The app's data is cleared on the device; the cloud keeps its copy.
        restart();
        // Deleting PlayerPrefs after the restart means the next start finds only a fresh profile.
        PlayerPrefs.DeleteAll();
        startPlaying();
        Assert.NotEqual(gold, user.userCurrency.gold);
        click("Top/Option");
        click("CloudLoad");
        click("UIMessageWindow/Yes");

        // The load passes through the LoadData scene and returns to Play. Gold is read only once
        // that return has finished loading.
        waitUntil(() => GameSceneManager.instance.prevSceneName == eScene.LoadData && Host.sceneName == eScene.Play
            && !GameSceneManager.instance.isLoading, 10f);
        Assert.Equal(gold, user.userCurrency.gold);
        // Restarting again proves the loaded progress was also saved on the device.
        restart();
        startPlaying();
        Assert.Equal(gold, user.userCurrency.gold);
        noErrors();
    }

    [Fact]
    public void aCatchReachesTheLeaderboardAndTheCaughtFishAchievement()
    {
        startPlaying();
        // Nine counted catches plus the real one make ten. The leaderboard gets 10, the ten-catch
        // achievement reports 100, and the hundred-catch one reports nothing.
        for (int i = 0; i < 9; ++i)
            user.userInfo.addCaughtFishCount();

        Assert.True(Host.press(c_fishingButton));
        Host.wait(0.23f);
        Host.release(c_fishingButton);
        waitUntil(() => fishing.player.fishHook.hangedFish != null, 20f);
        Host.press(c_fishingButton);
        waitUntil(() => fishing.getCurStateCase() == FishingStateMachine.eCase.Success, 20f);
        Host.release(c_fishingButton);
        Host.wait(2f);

        Assert.Contains("window: UISuccessWindow", Host.screen());
        Assert.Equal(10, PlayGamesPlatform.reportedScores["YOUR_LEADERBOARD_ID"]);
        Assert.Equal(100.0, PlayGamesPlatform.reportedProgress["placeholder-achievement-catch-10"]);
        Assert.False(PlayGamesPlatform.reportedProgress.ContainsKey("placeholder-achievement-catch-100"));
        noErrors();
    }

    [Fact]
    public void aReservedDeliverySchedulesItsNotificationAndTheStartCancelsIt()
    {
        startPlaying();
        user.userDailyReserve.reserveEndTime = string.Empty;           // none reserved yet
        GameMsgManager.instance.addMsg(new MsgOpenReserveWindow());   // what the menu tutorial sends as it closes
        Host.wait(1f);
        click("UIDailyReserveWindow/Acquire");
        Host.wait(2f);
        // Acquiring the delivery schedules nothing yet.
        Assert.Empty(NotificationManager.scheduled);

        click("UIDailyReserveWindow/Reserve");

        // Reserving schedules exactly one notification. It carries the delivery title and is due
        // within a second of the stored reserveEndTime.
        var notification = Assert.Single(NotificationManager.scheduled);
        Assert.Equal(StringHelper.get(eString.DailyReserveNotifyTitle), notification.Title);
        Assert.Equal(DateTime.Parse(user.userDailyReserve.reserveEndTime), notification.dueTime, TimeSpan.FromSeconds(1));
        restart();
        startPlaying();
        // The next start clears the scheduled notification.
        Assert.Empty(NotificationManager.scheduled);
        noErrors();
    }

    [Fact]
    public void aCompletedTutorialIsRecordedInAnalytics()
    {
        startToPlay();
        // Waits for the first tutorial to become current. That can take a while because the intro
        // plays first after a first run.
        waitUntil(() => TutorialManager.instance.current != null && TutorialManager.instance.current.tableId == 1, 30f);
        Host.wait(1f);

        // Releasing the welcome block completes tutorial 1 and logs its completion event.
        Assert.True(Host.release("TutorialWelcome(Clone)/Block"));

        Assert.Contains("EventTutorialComplete_1", Analytics.loggedEvents);
        noErrors();
    }
}
