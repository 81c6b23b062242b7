/*
 * Plays the menu flows by clicking object paths through Host. The state that play would reach is
 * first put straight into the User sections. Each test checks both the stored numbers and the text
 * the screen shows, and most end with noErrors, so a logged error fails them.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The fishnet, the book, the box menu, chests and the daily reserve, played by clicks from the start. A state that play
/// would reach (fish in the fishnet, a completed quest, a chest) is set up through the game's own User sections.
/// </summary>
public class MenuTests : GameTest
{

    /// <summary>
    /// Fails with the missing path as the message. The one-second wait gives windows time to open,
    /// close and refresh before the next check.
    /// </summary>
    static void click(string path)
    {
        Assert.True(Host.click(path), path);
        Host.wait(1f);
    }

    [Fact]
    public void sellTheFishnetsFish()
    {
        startPlaying();
        user.userCrew.acquire(2);
        user.userCrew.equip(2);
        user.userCarry.addFish(1);     // a minnow, 10 gold
        user.userCarry.addFish(4);     // a pike, 200 gold; the crew Mina adds 10%
        long gold = user.userCurrency.gold;

        click("WindowButtons/Fishnet");
        Assert.True(isOpen("UICarryWindow"));
        // 210 is the total price of the two fish (10 + 200), and +21 is the crew's 10 percent of
        // it. The sale below therefore pays 231.
        Assert.Contains("text: 210\n", Host.screen());
        Assert.Contains("text: +21\n", Host.screen());

        click("UICarryWindow/SellPanel/Sell");
        Assert.Equal(gold + 231, user.userCurrency.gold);
        Assert.Equal(0, user.userCarry.count);
        Assert.Contains(StringHelper.get(eString.FishnetEmpty), Host.screen());
        // After the sale, no fish item remains in the fishnet's layout group.
        Assert.Null(Host.find("UICarryWindow/Fish/m_layoutGroup/UIFishLayoutGroupItem(Clone)"));
        noErrors();
    }

    [Fact]
    public void upgradeTheRodWithGoldAndWithTooLittleGold()
    {
        startPlaying();
        // A fresh profile holds 300 gold. The first upgrade costs 100, which leaves 200. The next
        // one is refused at 200 gold, and that refusal opens the not-enough-gold window.
        Assert.Equal(300, user.userCurrency.gold);

        click("WindowButtons/BoxMenu");
        Assert.True(isOpen("UIBoxMenuWindow"));
        Assert.Contains("Lv 1", Host.screen());
        click("UIUpgradeLayoutGroupItem(Clone)/Upgrade");
        Assert.Equal(2, user.userRod.level);
        Assert.Equal(200, user.userCurrency.gold);
        Assert.Contains("Lv 2", Host.screen());

        click("UIUpgradeLayoutGroupItem(Clone)/Upgrade");
        Assert.Equal(2, user.userRod.level);
        Assert.Equal(200, user.userCurrency.gold);
        Assert.True(isOpen("UINotEnoughGoldWindow"));
        noErrors();
    }

    [Fact]
    public void claimACompletedQuest()
    {
        startPlaying();
        // Adding every fish listed in the Free quest's row is enough to complete it.
        var row = GameTableManager.instance.getRow<QuestRow>(eTable.Quest, user.userQuest.getQuestId(eQuestSlot.Free));
        foreach (int fishId in row.getFishList())
            user.userQuest.addFishId(fishId);
        Assert.True(user.userQuest.isCompleted(eQuestSlot.Free));
        long gold = user.userCurrency.gold;

        click("WindowButtons/Book");
        Assert.True(isOpen("UIBookWindow"));
        // Claiming pays the row's reward, clears the completed state and removes the GetReward
        // button.
        click("UIQuestLayoutGroupItem(Clone)/GetReward");
        Assert.Equal(gold + row.reward, user.userCurrency.gold);
        Assert.False(user.userQuest.isCompleted(eQuestSlot.Free));
        Assert.Null(Host.find("UIQuestLayoutGroupItem(Clone)/GetReward"));
        noErrors();
    }

    [Fact]
    public void openAndClaimAChest()
    {
        startPlaying();
        UnityEngine.Object.FindObjectOfType<Chest>().acquire();   // what the hook touching the chest calls
        Host.wait(1f);
        // The chest just acquired is looked up under uid 1.
        var chest = user.userChest.getChest(1);
        Assert.NotNull(chest);
        long gold = user.userCurrency.gold;

        // Clicking the notificator opens the opening window. About two seconds later it gives way
        // to the info window, and by then the chest is marked opened.
        click("UIPlayChestNotificatorItem(Clone)");
        Assert.True(isOpen("UIChestOpenWindow"));
        Host.wait(2f);
        Assert.True(isOpen("UIChestInfoWindow"));
        Assert.True(user.userChest.isOpened(1));
        Assert.Contains(chest.rewardCount.ToString(), Host.screen());

        // Get pays the chest's rewardCount and removes both the chest and its notificator.
        click("UIChestInfoWindow/Get");
        Assert.Equal(gold + chest.rewardCount, user.userCurrency.gold);
        Assert.Null(user.userChest.getChest(1));
        Assert.Null(Host.find("UIPlayChestNotificatorItem(Clone)"));
        noErrors();
    }

    [Fact]
    public void reserveAndClaimADailyDelivery()
    {
        startToPlay();                  // a first run, then a later start with the tutorials done: the first delivery is offered
        // Marking the cartoon as shown and every tutorial as done lets the next start offer the
        // delivery window.
        user.userInfo.isShowCartoon = true;
        user.userTutorial.completeAll();
        restart();
        startToPlay();
        long gold = user.userCurrency.gold;
        Assert.True(isOpen("UIDailyReserveWindow"));
        click("UIDailyReserveWindow/Acquire");
        // The first delivery pays 500, and reserving then moves the table to row 2.
        Assert.Equal(gold + 500, user.userCurrency.gold);
        Host.wait(2f);
        click("UIDailyReserveWindow/Reserve");
        Assert.Equal(2, user.userDailyReserve.curTableId);
        Assert.Contains(StringHelper.get(eString.ReserveComplete), Host.screen());

        restart();                      // not yet due: nothing opens
        startToPlay();
        Host.wait(1f);
        Assert.False(isOpen("UIDailyReserveWindow"));

        user.userDailyReserve.reserveEndTime = DateTime.Now.AddHours(-1).ToString();   // the delivery time has passed
        restart();
        startToPlay();
        Assert.True(isOpen("UIDailyReserveWindow"));
        click("UIDailyReserveWindow/Acquire");
        // The second delivery adds 1000, bringing the total above the starting gold to 1500.
        Assert.Equal(gold + 1500, user.userCurrency.gold);
        Host.wait(2f);
        Assert.True(isOpen("UIDailyReserveWindow"));
        Assert.Contains(ExtensionHelper.intComma(2000), Host.screen());   // row 3's reward offered next
        noErrors();
    }

    // ---- the rules the jobs rest on ----

    [Fact]
    public void awayFromPortASaleStartsACooldownDuringWhichTheFishnetSellsByAd()
    {
        startPlaying();
        // Holding Right for 2.5 seconds takes the boat out of the port, so the sale below happens
        // away from it.
        Assert.True(Host.press("Canvas/MovePanel/Right"));
        Host.wait(2.5f);
        Host.release("Canvas/MovePanel/Right");
        Host.wait(2f);
        user.userCarry.addFish(1);
        long gold = user.userCurrency.gold;

        click("WindowButtons/Fishnet");
        click("UICarryWindow/SellPanel/Sell");
        Assert.Equal(gold + 10, user.userCurrency.gold);
        Assert.Null(Host.find("UICarryWindow/SellPanel/Sell"));
        Assert.NotNull(Host.find("UICarryWindow/SellPanel/AdsSell"));
        // The remaining time is shown as minutes and seconds. Accepting a leading 2 or 3 lets the
        // check pass however many seconds have already gone.
        Assert.Matches(@"^[23]:\d\d$", Host.find("AdsSell/RemainTime").GetComponent<Text>().text);

        user.userCarry.addFish(2);
        click("UICarryWindow/SellPanel/AdsSell");
        // The second fish, sold through the ad, adds 30, giving 40 in total.
        Assert.Equal(gold + 40, user.userCurrency.gold);
        Assert.Equal(0, user.userCarry.count);
        noErrors();
    }

    [Fact]
    public void fishnetFishGoToTheAquariumUntilItIsFull()
    {
        startPlaying();
        for (int i = 0; i < 4; ++i)
            user.userCarry.addFish(1 + i);
        const string c_item = "UICarryWindow/Fish/m_layoutGroup/UIFishLayoutGroupItem(Clone)";

        click("WindowButtons/Fishnet");
        // Clicking the first fishnet item opens the send window for one fish.
        click(c_item);
        Assert.True(isOpen("UISendAquariumWindow"));
        Assert.Contains("Minnow", Host.screen());
        click("UISendAquariumWindow/Send");
        Assert.False(isOpen("UISendAquariumWindow"));
        Assert.Equal(1, user.userAquarium.getFishcount(1));
        Assert.Equal(3, user.userCarry.count);

        // In send mode each item click sends its fish directly. Two clicks bring the aquarium to
        // three fish, and "3/3" shows it full.
        click("UICarryWindow/SellPanel/SendAquarium");
        Assert.NotNull(Host.find("UICarryWindow/SendPanel/Cancel"));
        click(c_item);
        click(c_item);
        Assert.Equal(3, user.userAquarium.getFishcount(1));
        Assert.Equal(1, user.userCarry.count);
        Assert.Contains("3/3", Host.screen());

        // Host.click with a single step is used here instead of the helper's one-second wait, so
        // the screen is read right after the refused send.
        Assert.True(Host.click(c_item));
        Host.step();
        Assert.Contains(StringHelper.get(eString.AquariumFull), Host.screen());
        Assert.Equal(1, user.userCarry.count);
        noErrors();
    }

    [Fact]
    public void theCatalogShowsUncaughtFishDarkAndATapShowsTheFishInfo()
    {
        startPlaying();
        user.userCatalog.addFish(2);

        click("WindowButtons/Book");
        click("UIBookWindow/Tab/Catalog");
        Assert.Null(Host.find("UIBookWindow/Pages/Quest"));
        Assert.Contains(user.userCatalog.count + "/" + user.userCatalog.maxCount, Host.screen());
        var items = Host.find("UIBookWindow/Pages/Catalog").GetComponentsInChildren<UIFishLayoutGroupItem>();
        Assert.Equal(user.userCatalog.maxCount, items.Length);
        // Only the one caught fish is drawn white, and every other catalog item is black.
        Assert.Single(items, item => item.transform.Find("Icon").GetComponent<Image>().color == Color.white);
        Assert.Equal(items.Length - 1, System.Array.FindAll(items, item => item.transform.Find("Icon").GetComponent<Image>().color == Color.black).Length);

        // Tapping the first catalog item opens the fish info window.
        click("UIBookWindow/Pages/Catalog/m_layoutGroup/UIFishLayoutGroupItem(Clone)");
        Assert.True(isOpen("UIFishInfoWindow"));
        Assert.Contains("Minnow", Host.screen());
        noErrors();
    }

    [Fact]
    public void aQuestOneFishShortIsCompletedByAdAndAHardQuestIsSkippedByAd()
    {
        startPlaying();
        user.userQuest.addFishId(1);
        user.userQuest.addFishId(2);
        // Fish 1 and 2 leave the Normal quest one fish short and are counted toward the Hard
        // quest.
        Assert.Equal(1, user.userQuest.getRemainCount(eQuestSlot.Normal));
        Assert.True(user.userQuest.containFishId(eQuestSlot.Hard, 2));

        click("WindowButtons/Book");
        // Complete finishes the quest that is one fish short, and a GetReward button then appears.
        click("UIQuestLayoutGroupItem(Clone)/Complete");
        Assert.True(user.userQuest.isCompleted(eQuestSlot.Normal));
        Assert.NotNull(Host.find("UIQuestLayoutGroupItem(Clone)/GetReward"));

        // Skip swaps the Hard quest for another, so fish 2 no longer counts toward it.
        click("UIQuestLayoutGroupItem(Clone)/Skip");
        Assert.False(user.userQuest.containFishId(eQuestSlot.Hard, 2));
        Assert.Contains(StringHelper.get(eString.MsgChangedQuest), Host.screen());
        noErrors();
    }

    [Fact]
    public void shortOfGoldAnUpgradeShowsTheGoldMissingAndItsTipOpensAndCloses()
    {
        startPlaying();
        // This leaves 50 of the 300 gold, so the 100-gold rod upgrade is 50 short, and that is the
        // amount the message shows.
        user.userCurrency.decreaseGold(250);

        click("WindowButtons/BoxMenu");
        Assert.Contains(StringHelper.get(eString.MsgNotEnoughGold, 50), Host.screen());
        // The Tip button toggles: the first click shows the tip text and the second hides it.
        click("UIUpgradeLayoutGroupItem(Clone)/Tip");
        Assert.Contains(StringHelper.get(eString.TipRod), Host.screen());
        click("UIUpgradeLayoutGroupItem(Clone)/Tip");
        Assert.DoesNotContain(StringHelper.get(eString.TipRod), Host.screen());
        noErrors();
    }

    [Fact]
    public void anOpenedAdChestIsClaimedByAdAndAnotherIsDiscarded()
    {
        Host.loadScene("Start");
        waitUntil(() => Host.sceneName == eScene.Play, 20f);
        // Two chests are given rewards of 400 and 150, and both are marked opened before the
        // restart loads them from the saved data.
        user.userChest.acquireChest((int)eChest.BigWood, out int adChest, 0, 400);
        user.userChest.acquireChest((int)eChest.NormalWood, out int normalChest, 0, 150);
        user.userChest.setOpened(adChest, true);
        user.userChest.setOpened(normalChest, true);
        restart();
        startPlaying();
        long gold = user.userCurrency.gold;

        click("UIPlayChestNotificatorItem(Clone)");
        Assert.True(isOpen("UIChestInfoWindow"));
        // This chest has no Get button and can only be claimed through the ad, which pays its 400.
        Assert.Null(Host.find("UIChestInfoWindow/Get"));
        click("UIChestInfoWindow/AdsGet");
        Assert.Equal(gold + 400, user.userCurrency.gold);
        Host.wait(1.5f);

        click("UIPlayChestNotificatorItem(Clone)");
        // Deleting the second chest pays nothing and leaves no chest and no notificator.
        click("UIChestInfoWindow/Delete");
        Assert.Equal(gold + 400, user.userCurrency.gold);
        Assert.False(user.userChest.getEnumerator().MoveNext());
        Assert.Null(Host.find("UIPlayChestNotificatorItem(Clone)"));
        noErrors();
    }
}
