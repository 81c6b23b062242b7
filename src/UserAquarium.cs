using System;
using System.Collections.Generic;
using NLib;

/// <summary>
/// Aquariums, their slots and their safes. Every AquariumSlotTable row is a slot of each aquarium;
/// the aquarium row's default slots are owned from the start. While an aquarium is fed (for
/// AquariumRow.feedTime seconds after a feeding) each fish puts FishRow.collect gold into the safe
/// every FishRow.collectTime seconds, up to AquariumRow.maxSafeGold. The gold is worked out from
/// the clock whenever the safe is read, so it also grows while the game is closed.
/// Schedules: (AquariumFeed, aquarium id) runs for the feeding; (FishingAquarium, slot uid)
/// runs for each fed fish and ends with the feeding.
/// </summary>
public class UserAquarium
{
    public class Slot
    {
        /// <summary>
        /// 0 when the slot is empty.
        /// </summary>
        public int fishId;
        /// <summary>
        /// Identifies the fish in this slot for its schedule and its scene object; new for every
        /// fish placed.
        /// </summary>
        public int uid;
        public bool isAquired;
        /// <summary>
        /// Start of the fish's current income period.
        /// </summary>
        public DateTime collectTime;
    }

    private class Aquarium
    {
        public Dictionary<int, Slot> slots = new Dictionary<int, Slot>();
        public long safeGold;
        public DateTime feedEndTime = DateTime.MinValue;
    }

    private Dictionary<int, Aquarium> m_aquariums = new Dictionary<int, Aquarium>();
    private static readonly Dictionary<int, Slot> s_noSlots = new Dictionary<int, Slot>();
    private int m_lastUid = 0;

    public void initialize()
    {
        m_aquariums.Clear();
        AquariumTable aquariumTable = NonMonoSingleton<GameTableManager>.instance.getTable<AquariumTable>(eTable.Aquarium);
        AquariumSlotTable slotTable = NonMonoSingleton<GameTableManager>.instance.getTable<AquariumSlotTable>(eTable.AquariumSlot);
        aquariumTable.forEach<AquariumRow>((int id, AquariumRow row) =>
        {
            Aquarium aquarium = new Aquarium();
            slotTable.forEach<AquariumSlotRow>((int slotId, AquariumSlotRow slotRow) =>
            {
                Slot slot = new Slot();
                slot.isAquired = row.containDefaultSlotId(slotId);
                aquarium.slots.Add(slotId, slot);
            });
            m_aquariums.Add(id, aquarium);
        });
    }

    /// <summary>
    /// Key = slot id. Slots not yet acquired are listed too.
    /// </summary>
    public Dictionary<int, Slot>.Enumerator getSlotEnumerator(int aquariumId)
    {
        Aquarium aquarium;
        if (m_aquariums.TryGetValue(aquariumId, out aquarium))
            return aquarium.slots.GetEnumerator();
        return s_noSlots.GetEnumerator();
    }

    public bool isFishEmpty(int aquariumId)
    {
        return getFishcount(aquariumId) <= 0;
    }

    public int getFishcount(int aquariumId)
    {
        int count = 0;
        var it = getSlotEnumerator(aquariumId);
        while (it.MoveNext())
        {
            if (0 < it.Current.Value.fishId) ++count;
        }
        return count;
    }

    /// <summary>
    /// Acquired slots: the room the aquarium has.
    /// </summary>
    public int getSlotCount(int aquariumId)
    {
        int count = 0;
        var it = getSlotEnumerator(aquariumId);
        while (it.MoveNext())
        {
            if (it.Current.Value.isAquired) ++count;
        }
        return count;
    }

    public bool canAddFish(int aquariumId, int count)
    {
        return count <= getSlotCount(aquariumId) - getFishcount(aquariumId);
    }

    /// <summary>
    /// Puts the fish in the first free acquired slot. A fish added while the aquarium is fed earns
    /// from now on; otherwise it waits for the next feeding. False when there is no room.
    /// </summary>
    public bool addFish(int aquariumId, int fishTableId)
    {
        Aquarium aquarium;
        if (m_aquariums.TryGetValue(aquariumId, out aquarium) == false)
            return false;

        var it = aquarium.slots.GetEnumerator();
        while (it.MoveNext())
        {
            Slot slot = it.Current.Value;
            if (slot.isAquired == false || 0 < slot.fishId) continue;

            slot.fishId = fishTableId;
            slot.uid = ++m_lastUid;
            slot.collectTime = DateTime.Now;
            if (slot.collectTime < aquarium.feedEndTime)
            {
                createFishSchedule(slot, slot.collectTime, aquarium.feedEndTime);
            }

            MonoSingleton<GameMsgManager>.instance.addMsg(new MsgUIRefreshAquariumFish());
            saveData();
            return true;
        }
        return false;
    }

    /// <summary>
    /// Takes the fish out of the slot after banking what it has earned; the sale price is paid by
    /// the caller.
    /// </summary>
    public void removeFish(int aquariumId, int slotId)
    {
        Aquarium aquarium;
        Slot slot;
        if (m_aquariums.TryGetValue(aquariumId, out aquarium) && aquarium.slots.TryGetValue(slotId, out slot))
        {
            collectIncome(aquariumId, aquarium);
            slot.fishId = 0;
            slot.uid = 0;
            saveData();
        }
    }

    public long getSafeGold(int aquariumId)
    {
        Aquarium aquarium;
        if (m_aquariums.TryGetValue(aquariumId, out aquarium) == false)
            return 0;

        if (collectIncome(aquariumId, aquarium))
            saveData();
        return aquarium.safeGold;
    }

    /// <summary>
    /// Moves the whole safe into the player's gold.
    /// </summary>
    public void collectGold(int aquariumId)
    {
        Aquarium aquarium;
        if (m_aquariums.TryGetValue(aquariumId, out aquarium) == false)
            return;

        collectIncome(aquariumId, aquarium);
        long gold = aquarium.safeGold;
        aquarium.safeGold = 0;
        saveData();
        if (0 < gold)
        {
            // The safe's text counts down to empty while the player's gold counts up.
            MonoSingleton<TextCounterManager>.instance.run<GoldCollectTextCounterListener>(gold, 0);
            NonMonoSingleton<User>.instance.userCurrency.increaseGold(gold);
        }
    }

    /// <summary>
    /// Feeds the aquarium: every fish in it earns for the next feedTime seconds.
    /// </summary>
    public void reviveScheduler(int aquariumId)
    {
        Aquarium aquarium;
        if (m_aquariums.TryGetValue(aquariumId, out aquarium) == false)
            return;

        collectIncome(aquariumId, aquarium);

        AquariumRow row = NonMonoSingleton<GameTableManager>.instance.getRow<AquariumRow>(eTable.Aquarium, aquariumId);
        DateTime now = DateTime.Now;
        aquarium.feedEndTime = now.AddSeconds(row.feedTime);
        createFeedSchedule(aquariumId, now, aquarium.feedEndTime);

        var it = aquarium.slots.GetEnumerator();
        while (it.MoveNext())
        {
            Slot slot = it.Current.Value;
            if (slot.fishId <= 0) continue;

            slot.collectTime = now;
            createFishSchedule(slot, now, aquarium.feedEndTime);
        }

        NotificationHelper.sendAquariumGoldNotify(aquarium.feedEndTime);
        saveData();
    }

    /// <summary>
    /// Banks the gold each fish has earned between its collect time and now (or the end of the
    /// feeding), in whole collectTime periods, capped at the aquarium's maxSafeGold. True when the
    /// safe or a collect time changed.
    /// </summary>
    private bool collectIncome(int aquariumId, Aquarium aquarium)
    {
        FishTable fishTable = NonMonoSingleton<GameTableManager>.instance.getTable<FishTable>(eTable.Fish);
        AquariumRow row = NonMonoSingleton<GameTableManager>.instance.getRow<AquariumRow>(eTable.Aquarium, aquariumId);
        DateTime now = DateTime.Now;
        DateTime end = now < aquarium.feedEndTime ? now : aquarium.feedEndTime;
        bool isChanged = false;

        var it = aquarium.slots.GetEnumerator();
        while (it.MoveNext())
        {
            Slot slot = it.Current.Value;
            if (slot.fishId <= 0) continue;

            FishRow fishRow = fishTable.getRow<FishRow>(slot.fishId);
            if (fishRow.collectTime <= 0f) continue;

            int periods = (int)((end - slot.collectTime).TotalSeconds / fishRow.collectTime);
            if (periods <= 0) continue;

            aquarium.safeGold += (long)periods * fishRow.collect;
            slot.collectTime = slot.collectTime.AddSeconds(periods * fishRow.collectTime);
            isChanged = true;
        }

        if (0 < row.maxSafeGold && row.maxSafeGold < aquarium.safeGold)
        {
            aquarium.safeGold = row.maxSafeGold;
        }
        return isChanged;
    }

    private void createFeedSchedule(int aquariumId, DateTime start, DateTime end)
    {
        if (MonoSingleton<GameSchedulerManager>.instance.GetScheduleWork((int)eScheduleType.AquariumFeed, aquariumId) != null)
            return;

        MonoSingleton<GameSchedulerManager>.instance.CreateScheduler((int)eScheduleType.AquariumFeed, aquariumId, start, end - start, (int result) =>
        {
            // The fish go hungry: the list dims them.
            MonoSingleton<GameMsgManager>.instance.addMsg(new MsgUIRefreshAquariumFish());
        }, false);
    }

    private void createFishSchedule(Slot slot, DateTime start, DateTime end)
    {
        if (MonoSingleton<GameSchedulerManager>.instance.GetScheduleWork((int)eScheduleType.FishingAquarium, slot.uid) != null)
            return;

        MonoSingleton<GameSchedulerManager>.instance.CreateScheduler((int)eScheduleType.FishingAquarium, slot.uid, start, end - start, (int result) => { }, false);
    }

    /// <summary>
    /// Slots are matched by id; saved slots no longer in the slot table are dropped. Fish get new
    /// uids, and a feeding still running is scheduled again.
    /// </summary>
    public void setData(SerializeData data)
    {
        if (data == null)
            return;

        UserAquariumData.Data userAquariumData = data as UserAquariumData.Data;
        DateTime now = DateTime.Now;
        for (int i = 0; i < userAquariumData.aquariums.Count; ++i)
        {
            UserAquariumData.AquariumData aquariumData = userAquariumData.aquariums[i];
            Aquarium aquarium;
            if (m_aquariums.TryGetValue(aquariumData.aquariumId, out aquarium) == false)
                continue;

            aquarium.safeGold = aquariumData.safeGold;
            aquarium.feedEndTime = aquariumData.feedEndTime;
            for (int n = 0; n < aquariumData.slots.Count; ++n)
            {
                Slot slot;
                if (aquarium.slots.TryGetValue(aquariumData.slots[n].slotId, out slot) == false)
                    continue;

                slot.isAquired = aquariumData.slots[n].isAcquired;
                slot.fishId = aquariumData.slots[n].fishId;
                slot.uid = 0 < slot.fishId ? ++m_lastUid : 0;
                slot.collectTime = aquariumData.slots[n].collectTime;
            }

            if (now < aquarium.feedEndTime)
            {
                AquariumRow row = NonMonoSingleton<GameTableManager>.instance.getRow<AquariumRow>(eTable.Aquarium, aquariumData.aquariumId);
                DateTime feedStart = aquarium.feedEndTime.AddSeconds(-row.feedTime);
                createFeedSchedule(aquariumData.aquariumId, feedStart, aquarium.feedEndTime);

                var it = aquarium.slots.GetEnumerator();
                while (it.MoveNext())
                {
                    if (0 < it.Current.Value.fishId)
                        createFishSchedule(it.Current.Value, feedStart, aquarium.feedEndTime);
                }
            }
        }
    }

    public void saveData()
    {
        UserAquariumData.Data userAquariumData = new UserAquariumData.Data();
        var e = m_aquariums.GetEnumerator();
        while (e.MoveNext())
        {
            UserAquariumData.AquariumData aquariumData = new UserAquariumData.AquariumData();
            aquariumData.aquariumId = e.Current.Key;
            aquariumData.safeGold = e.Current.Value.safeGold;
            aquariumData.feedEndTime = e.Current.Value.feedEndTime;

            var it = e.Current.Value.slots.GetEnumerator();
            while (it.MoveNext())
            {
                UserAquariumData.SlotData slotData = new UserAquariumData.SlotData();
                slotData.slotId = it.Current.Key;
                slotData.fishId = it.Current.Value.fishId;
                slotData.isAcquired = it.Current.Value.isAquired;
                slotData.collectTime = it.Current.Value.collectTime;
                aquariumData.slots.Add(slotData);
            }
            userAquariumData.aquariums.Add(aquariumData);
        }

        UserDataSerializer userDataSerializer = new UserDataSerializer();
        userDataSerializer.setData<UserAquariumData, UserAquariumData.Data>(eUserDataKey.Aquarium, userAquariumData);
    }
}
