/*
 * Tests the table lookups, the saved progress and the rules of the User sections. Each test starts
 * the game with startToPlay and then works on the `user` sections directly. Where saving matters,
 * a test calls restart and then startToPlay again, so the values it checks are the ones read back
 * from storage rather than the ones still held in memory. Expected amounts come from the Common
 * table through the `common` helper, so the tests follow the table values instead of fixed
 * numbers.
 */
using System;
using System.Linq;
using NLib;
using UnityEngine;
using Xunit;

/// <summary>Tables, saved progress, the boot scenes and the rules of the user sections.</summary>
public class DataTests : GameTest
{
    static GameTableManager tables => GameTableManager.instance;
    /// <summary>
    /// Looks up the Common row whose id is the eCommon value cast to int and returns its integer
    /// column. Defaults and caps are then compared against whatever the table holds.
    /// </summary>
    static int common(eCommon id) => tables.getRow<CommonRow>(eTable.Common, (int)id).intValue;

    [Fact]
    public void aFirstRunMakesFreshProgressAndTheNextRunReadsItBack()
    {
        startToPlay();
        Assert.Equal(common(eCommon.DefaultGold), user.userCurrency.gold);
        Assert.Equal((int)eMap.Hole, user.userMap.curMapId);
        Assert.Equal((int)eCrew.DIO, user.userCrew.equipId);
        Assert.True(user.userBoat.isAcquired(user.userBoat.equipId));

        // Three different sections are changed before the restart, so reading them back covers
        // more than one section's save path.
        user.userCurrency.increaseGold(123);
        user.userCrew.acquire(2);
        user.userCarry.addFish(1);
        restart();
        startToPlay();

        // The result must be the default plus 123. That shows the first run's default gold was
        // saved and the later run added to it instead of starting from a fresh default.
        Assert.Equal(common(eCommon.DefaultGold) + 123, user.userCurrency.gold);
        Assert.True(user.userCrew.isAcquired(2));
        Assert.Equal(1, user.userCarry.count);
        noErrors();
    }

    [Fact]
    public void cloudBytesOfOneProfileAreAppliedToAnotherThroughTheLoadDataScene()
    {
        startToPlay();
        user.userCurrency.increaseGold(777);
        user.userMap.acquire(2);
        // The serializer gathers every section of the current profile and packs it into the byte
        // form that a cloud save holds.
        var saved = new UserDataSerializer();
        saved.readAllData();
        byte[] bytes = saved.getParseCloudDataToByte();

        m_dataPath += "-other";
        restart();
        startToPlay();
        Assert.Equal(common(eCommon.DefaultGold), user.userCurrency.gold);

        // The load callback stores the progress it reports here, and the wait below ends only once
        // that progress reaches exactly 1.
        float done = 0f;
        GameSceneManager.instance.loadScene(eScene.LoadData, new LoadDataLoadSceneData { data = bytes, loadDoneCallback = p => done = p });
        waitUntil(() => done == 1f, 5f);
        // After the bytes are applied, the LoadData scene moves on to Play. Gold is read only once
        // PlayScene is current and no load is still running.
        waitUntil(() => GameSceneManager.instance.getCurrentScene<PlayScene>() != null && !GameSceneManager.instance.isLoading, 20f);
        Assert.Equal(1f, done);
        Assert.Equal(common(eCommon.DefaultGold) + 777, user.userCurrency.gold);

        // Restarting once more proves the applied bytes were also written to the other profile's
        // storage, not only held in memory.
        restart();
        startToPlay();
        Assert.Equal(common(eCommon.DefaultGold) + 777, user.userCurrency.gold);
        Assert.True(user.userMap.isAcquired(2));
        noErrors();
    }

    [Fact]
    public void upgradeChainsEndAtTheirMaxLevel()
    {
        startToPlay();
        var rod = user.userRod;
        float power = rod.power;
        // This loop ends only because each upgrade call advances the rod. When it stops, the rod's
        // power must have risen and the status power must match it.
        while (!rod.isMaxLevel())
            rod.upgrade();
        Assert.True(rod.power > power);
        Assert.Equal(rod.power, user.userStatus.power);
        int last = rod.tableId;
        // With a large gold balance, a false canUpgrade can only come from the max level, not from
        // a lack of gold. The extra upgrade call must then leave tableId unchanged.
        user.userCurrency.increaseGold(1000000);
        Assert.False(rod.canUpgrade());
        rod.upgrade();
        Assert.Equal(last, rod.tableId);
    }

    [Fact]
    public void chestsAreRefusedOnceTheChestCapIsReached()
    {
        startToPlay();
        // The chest cap comes from the table. Every acquire up to the cap must succeed, the next
        // one must fail, and the failed call must write 0 to uid.
        int max = common(eCommon.MaxChest), uid;
        for (int i = 0; i < max; ++i)
            Assert.True(user.userChest.acquireChest(1000, out uid, 0, 10));
        Assert.False(user.userChest.acquireChest(1000, out uid, 0, 10));
        Assert.Equal(0, uid);
    }

    [Fact]
    public void questsRollForTheirSlotAmongTheAcquiredMaps()
    {
        startToPlay();
        // On a fresh profile, the Free slot holds quest 1.
        Assert.Equal(1, user.userQuest.getQuestId(eQuestSlot.Free));
        user.userMap.acquire(2);
        // After map 2 is acquired, the Hard slot is rolled forty times, and the results are
        // de-duplicated and sorted. The query is not stored, so the foreach below and the final
        // check each run their own forty rolls.
        var rolled = Enumerable.Range(0, 40).Select(_ => user.userQuest.refreshQuest(eQuestSlot.Hard)).Distinct().OrderBy(id => id);
        foreach (int id in rolled)
        {
            var row = tables.getRow<QuestRow>(eTable.Quest, id);
            Assert.Equal(eQuestSlot.Hard, row.eQuestSlot);
            Assert.True(user.userMap.isAcquired(row.mapId));
        }
        // This passes only when forty rolls reach both ids. Sorting makes the comparison
        // independent of the order in which they came up.
        Assert.Equal(new[] { 3, 6 }, rolled);
    }

    [Fact]
    public void aDailyDeliveryIsDueAtTheDeliveryMinuteOfTodayOrElseTomorrow()
    {
        startToPlay();
        int first = user.userDailyReserve.curTableId;
        // Reserving sets the end time string and moves curTableId to the current row's nextId.
        user.userDailyReserve.reserve();
        DateTime due = DateTime.Parse(user.userDailyReserve.reserveEndTime);
        DateTime today = DateTime.Today.AddMinutes(common(eCommon.DailyReserveDeliveryMinute));
        // The due time is the delivery minute counted from today's midnight, or the same minute
        // tomorrow if that moment has passed. For example, a value of 540 means 9:00, so a
        // reservation made at 10:00 is due at 9:00 the next day.
        Assert.Equal(today >= DateTime.Now ? today : today.AddDays(1), due);
        Assert.False(user.userDailyReserve.isDoneReserve());
        Assert.Equal(tables.getRow<DailyReserveRow>(eTable.DailyReserve, first).nextId, user.userDailyReserve.curTableId);
    }

    [Fact]
    public void theAquariumSafeFillsOnlyWhileFedAndStopsAtItsMax()
    {
        startToPlay();
        var aquarium = user.userAquarium;
        var fish = tables.getRow<FishRow>(eTable.Fish, 1);
        Assert.True(aquarium.addFish(1, 1));
        // The collect time is moved back by 2.5 collect intervals. Because no scheduler has run
        // for the new fish yet, the safe still holds nothing.
        setCollectTime(DateTime.Now.AddSeconds(-fish.collectTime * 2.5f));
        Assert.Equal(0, aquarium.getSafeGold(1));

        // Once the scheduler is revived, the same move gives twice the collect amount, because
        // only whole intervals count. For example, with 60 seconds and 5 gold, moving back 150
        // seconds gives 10 gold.
        aquarium.reviveScheduler(1);
        setCollectTime(DateTime.Now.AddSeconds(-fish.collectTime * 2.5f));
        Assert.Equal(2 * fish.collect, aquarium.getSafeGold(1));

        // A whole day back covers more intervals than the safe can hold, so the amount is capped
        // at the Aquarium row's maxSafeGold.
        setCollectTime(DateTime.Now.AddDays(-1));
        long max = tables.getRow<AquariumRow>(eTable.Aquarium, 1).maxSafeGold;
        Assert.Equal(max, aquarium.getSafeGold(1));
        long gold = user.userCurrency.gold;
        // Collecting moves the full capped amount into the gold balance and leaves the safe at
        // zero.
        aquarium.collectGold(1);
        Assert.Equal(gold + max, user.userCurrency.gold);
        Assert.Equal(0, aquarium.getSafeGold(1));
    }

    /// <summary>
    /// Sets collectTime on every occupied slot of aquarium 1, meaning slots with fishId above 0.
    /// Empty slots are left alone. Assigning through Current.Value changes the stored slot itself.
    /// </summary>
    static void setCollectTime(DateTime time)
    {
        for (var it = user.userAquarium.getSlotEnumerator(1); it.MoveNext();)
            if (it.Current.Value.fishId > 0)
                it.Current.Value.collectTime = time;
    }
}
