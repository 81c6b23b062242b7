using System;
using Assets.SimpleAndroidNotifications;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;
using Analytics = Firebase.Analytics.FirebaseAnalytics;

/// <summary>
/// The outside services through the game's own wrappers: ads, in-app purchases, cloud save, leaderboard and achievements,
/// notifications and analytics, each reaching its stand-in.
/// </summary>
public class ServiceTests : GameTest
{
    static User user => User.instance;

    static int upgradeLevels => user.userRod.level + user.userReel.level + user.userFishLine.level;

    void openUpgrades()
    {
        GameUIManager.instance.openBoxMenuWindow(new UIBoxMenuWindowCreateData());
        Host.wait(0.5f);
    }

    [Fact]
    public void aRewardedAdGivesAFreeUpgrade()
    {
        startToPlay();
        openUpgrades();
        // Upgrades bought with gold until the gold runs short: then the item offers one for an ad.
        for (int i = 0; i < 10 && Host.find("AdsContent/AdsUpgrade") == null; ++i)
            Host.click("UIUpgradeLayoutGroupItem(Clone)/Upgrade");
        long gold = user.userCurrency.gold;
        int levels = upgradeLevels;

        Assert.True(Host.click("AdsContent/AdsUpgrade"));
        Assert.True(GameAdsManager.instance.isShowing);
        waitUntil(() => upgradeLevels == levels + 1, 3f);

        Assert.False(GameAdsManager.instance.isShowing);
        Assert.Equal(gold, user.userCurrency.gold);
        Assert.Contains("EventAds AdsReward=AdsRewardUpgrade", Analytics.loggedEvents);
        noErrors();
    }

    [Fact]
    public void noAdsMakesAnAdRewardFreeWithoutAnAd()
    {
        startToPlay();
        GameAdsManager.instance.noAds();
        GameUIManager.instance.openBookWindow(new UIBookWindowCreateData());
        Host.wait(0.5f);

        Assert.True(Host.click("UIQuestLayoutGroupItem(Clone)/Complete"));

        Assert.Contains((eQuestSlot[])Enum.GetValues(typeof(eQuestSlot)), slot => user.userQuest.isCompleted(slot));
        Assert.False(GameAdsManager.instance.isShowing);
        Assert.DoesNotContain(Analytics.loggedEvents, e => e.StartsWith("EventAds"));
        noErrors();
    }

    [Fact]
    public void aPurchaseAnsweredUnpaidGrantsNothing()
    {
        startToPlay();
        long gold = user.userCurrency.gold;
        openInAppGold();

        Assert.True(Host.click("UIShopInAppLayoutGroupItem(Clone)/Buy"));
        Host.wait(1f);

        Assert.Equal(gold, user.userCurrency.gold);
        Assert.False(InAppManager.instance.isPurchasing);
        noErrors();
    }

    [Fact]
    public void aPurchaseAnsweredPaidGrantsItsGold()
    {
        startToPlay();
        long gold = user.userCurrency.gold;
        openInAppGold();

        StandardPurchasingModule.answerNextPurchasePaidForTest();
        Assert.True(Host.click("UIShopInAppLayoutGroupItem(Clone)/Buy"));
        waitUntil(() => user.userCurrency.gold > gold, 1f);

        // The first in-app item is the gold bag.
        Assert.Equal(gold + 5000, user.userCurrency.gold);
        noErrors();
    }

    void openInAppGold()
    {
        GameUIManager.instance.openShopWindow(new UIShopWindowCreateData { tabId = (int)eShopTab.Special });
        Host.wait(0.5f);
    }

    [Fact]
    public void aCloudSaveLoadedIntoAFreshProfileBringsTheProgressBack()
    {
        startToPlay();
        user.userCurrency.increaseGold(1234);
        long gold = user.userCurrency.gold;
        GameUIManager.instance.openOptionWindow(new UIOptionWindowCreateData());
        Host.wait(0.5f);
        Assert.True(Host.click("CloudSave"));
        Host.wait(1f);

        // The app's data is cleared on the device; the cloud keeps its copy.
        restart();
        PlayerPrefs.DeleteAll();
        startToPlay();
        Assert.NotEqual(gold, user.userCurrency.gold);
        GameUIManager.instance.openOptionWindow(new UIOptionWindowCreateData());
        Host.wait(0.5f);
        Assert.True(Host.click("CloudLoad"));
        waitUntil(() => Host.find("UIMessageWindow/Yes") != null, 2f);
        Assert.True(Host.click("UIMessageWindow/Yes"));

        waitUntil(() => GameSceneManager.instance.prevSceneName == eScene.LoadData && Host.sceneName == eScene.Play && !GameSceneManager.instance.isLoading, 10f);
        Assert.Equal(gold, user.userCurrency.gold);
        restart();
        startToPlay();
        Assert.Equal(gold, user.userCurrency.gold);
        noErrors();
    }

    [Fact]
    public void theLeaderboardAndTheCaughtFishAchievementReceiveACatch()
    {
        startToPlay();
        for (int i = 0; i < 9; ++i) user.userInfo.addCaughtFishCount();
        // TODO catch through play
        GameUIManager.instance.openSuccessWindow(new UISuccessWindowCreateData { tableId = 1 });
        user.userInfo.addCaughtFishCount();
        Host.wait(2f);

        Assert.Equal(10, PlayGamesPlatform.reportedScores["YOUR_LEADERBOARD_ID"]);
        Assert.Equal(100.0, PlayGamesPlatform.reportedProgress["placeholder-achievement-catch-10"]);
        Assert.False(PlayGamesPlatform.reportedProgress.ContainsKey("placeholder-achievement-catch-100"));
        noErrors();
    }

    [Fact]
    public void aReservedDeliverySchedulesItsNotificationAndTheStartCancelsIt()
    {
        startToPlay();
        GameUIManager.instance.openDailyReserveWindow(UIDailyReserveWindow.eReserveType.Reserve);
        Host.wait(0.5f);

        Assert.True(Host.click("Reserve"));

        var notification = Assert.Single(NotificationManager.scheduled);
        Assert.Equal(StringHelper.get(eString.DailyReserveNotifyTitle), notification.Title);
        Assert.Equal(DateTime.Parse(user.userDailyReserve.reserveEndTime), notification.dueTime, TimeSpan.FromSeconds(1));
        restart();
        startToPlay();
        Assert.Empty(NotificationManager.scheduled);
        noErrors();
    }
}
