/*
 * Tracks one quest per eQuestSlot value, each holding a Quest table row id and the fish ids
 * already caught toward it. initialize must run first so the dictionary has an entry for every
 * slot; the other methods look slots up with TryGetValue and do nothing, or return 0 or false, for
 * a slot with no entry. Fish progress arrives through addFishId, which checks the fish against
 * every slot's row, while refreshQuest and resetData roll new rows from QuestTable based on the
 * maps userMap reports as acquired. Progress is written to the eUserDataKey.Quest entry by
 * saveData and restored by setData, which seeds fresh quests when no saved data exists.
 */
using NLib;
using System.Collections.Generic;

public class UserQuest
{
    public class Quest
    {
        public int tableId;
        /// <summary>
        /// Fish ids already counted for this quest; addFishId keeps it free of duplicates, and
        /// isCompleted compares its count with the row's fishIdsCount.
        /// </summary>
        public List<int> completeFishIds = new List<int>();
    }

    /// <summary>
    /// Filled by initialize with one entry per eQuestSlot value; calling initialize a second time
    /// would hit Dictionary.Add with keys already present and throw.
    /// </summary>
    private Dictionary<eQuestSlot, Quest> m_quests = new Dictionary<eQuestSlot, Quest>();

    public bool isShowedToast { get; set; }

    public void initialize()
    {
        foreach (eQuestSlot value in System.Enum.GetValues(typeof(eQuestSlot)))
        {
            m_quests.Add(value, new Quest());
        }
    }

    public Dictionary<eQuestSlot, Quest>.Enumerator getEnumerator() { return m_quests.GetEnumerator(); }

    /// <summary>
    /// Feeds every fish id of the slot's row through the User singleton's userQuest.addFishId, so
    /// the fish also counts toward any other slot whose row lists it, and data is saved once per
    /// fish; a quest mini refresh is queued afterwards.
    /// </summary>
    public void completeQuest(eQuestSlot eSlot)
    {
        Quest quest;
        if (true == m_quests.TryGetValue(eSlot, out quest))
        {
            QuestRow row = NonMonoSingleton<GameTableManager>.instance.getRow<QuestRow>(eTable.Quest, quest.tableId);
            var enumerator = row.getFishEnumerator();
            while (enumerator.MoveNext())
            {
                NonMonoSingleton<User>.instance.userQuest.addFishId(enumerator.Current);
            }

            MonoSingleton<GameMsgManager>.instance.addMsg(new MsgUIRefreshQuestMini());
        }
    }

    /// <summary>
    /// Counts row fish ids not yet in completeFishIds: row fish {3, 5, 8} with completed {5} gives
    /// 2. An unknown slot gives 0.
    /// </summary>
    public int getRemainCount(eQuestSlot eSlot)
    {
        int remainCount = 0;
        Quest quest;
        if(true == m_quests.TryGetValue(eSlot, out quest))
        {
            QuestRow row = NonMonoSingleton<GameTableManager>.instance.getRow<QuestRow>(eTable.Quest, quest.tableId);
            var enumerator = row.getFishEnumerator();
            while(enumerator.MoveNext())
            {
                if (false == quest.completeFishIds.Contains(enumerator.Current))
                    ++remainCount;
            }
        }

        return remainCount;
    }

    /// <summary>
    /// Returns 0 when the slot has no entry, the same value addFishId treats as "no quest".
    /// </summary>
    public int getQuestId(eQuestSlot eSlot)
    {
        Quest quest;
        if (true == m_quests.TryGetValue(eSlot, out quest))
        {
            return quest.tableId;
        }

        return 0;
    }

    /// <summary>
    /// Rolls a new random row for this slot from QuestTable, clears progress, queues a UI refresh,
    /// saves, and returns the new row id; returns 0 without changes when the slot is missing.
    /// </summary>
    public int refreshQuest(eQuestSlot eSlot)
    {
        Quest quest;
        if( true == m_quests.TryGetValue(eSlot, out quest))
        {
            QuestTable table = NonMonoSingleton<GameTableManager>.instance.getTable<QuestTable>(eTable.Quest);
            quest.tableId = table.getRandRowBySlotIdx(eSlot, NonMonoSingleton<User>.instance.userMap.getAcquired()).id;
            // Old fish ids belong to the previous row; without clearing they would count toward
            // the new quest in isCompleted.
            quest.completeFishIds.Clear();

            MonoSingleton<GameMsgManager>.instance.addMsg(new MsgUIRefreshQuestMini());
            saveData();

            return quest.tableId;
        }

        return 0;
    }

    /// <summary>
    /// Checks the fish against every slot whose tableId is positive, so one catch can advance
    /// several quests; slots with tableId 0 hold no row and are skipped. saveData runs at the end
    /// even when nothing was added.
    /// </summary>
    public void addFishId(int fishId)
    {
        QuestTable table = NonMonoSingleton<GameTableManager>.instance.getTable<QuestTable>(eTable.Quest);
        var enumerator = m_quests.GetEnumerator();
        while(enumerator.MoveNext())
        {
            Quest quest = enumerator.Current.Value;
            if(0 < quest.tableId)
            {
                QuestRow row = table.getRow<QuestRow>(quest.tableId);
                if (true == row.containFishId(fishId))
                {
                    // Keeps the list duplicate-free, so catching the same fish twice does not
                    // raise the count isCompleted relies on.
                    if( false == quest.completeFishIds.Contains(fishId))
                    {
                        quest.completeFishIds.Add(fishId);
                        MonoSingleton<GameMsgManager>.instance.addMsg(new MsgUIRefreshBookMarker());
                        MonoSingleton<GameMsgManager>.instance.addMsg(new MsgUIRefreshQuestMini());
                    }
                }
            }
        }

        saveData();
    }

    /// <summary>
    /// Compares counts, not ids: with fishIdsCount 3 and three completed ids it returns true. An
    /// unknown slot gives false.
    /// </summary>
    public bool isCompleted(eQuestSlot eSlot)
    {
        Quest quest;
        if(true == m_quests.TryGetValue(eSlot, out quest))
        {
            QuestRow row = NonMonoSingleton<GameTableManager>.instance.getRow<QuestRow>(eTable.Quest, quest.tableId);
            if (row.fishIdsCount <= quest.completeFishIds.Count)
                return true;
        }

        return false;
    }

    public bool containFishId(eQuestSlot eSlot, int fishId)
    {
        Quest quest;
        if(true == m_quests.TryGetValue(eSlot, out quest))
        {
            return quest.completeFishIds.Contains(fishId);
        }

        return false;
    }

    /// <summary>
    /// Null data means nothing was saved: resetData seeds new quests and saveData stores them at
    /// once. Otherwise each saved slot present in the dictionary gets its id and fish list copied;
    /// saved slots not in the dictionary are ignored, and slots absent from the save keep their
    /// current values.
    /// </summary>
    public void setData(SerializeData data)
    {
        if(null==data)
        {
            resetData();
            saveData();
            return;
        }

        UserQuestData.Data d = data as UserQuestData.Data;
        for (int i = 0; i < d.quests.Count; ++i)
        {
            Quest quest;
            if (true == m_quests.TryGetValue(d.quests[i].questSlot, out quest))
            {
                quest.tableId = d.quests[i].tableId;
                quest.completeFishIds.Clear();
                for (int j = 0; j < d.quests[i].completeFishIds.Count; ++j)
                {
                    quest.completeFishIds.Add(d.quests[i].completeFishIds[j]);
                }
            }
        }
    }

    /// <summary>
    /// The Free slot always starts at row 1; every other slot gets a random row chosen by
    /// QuestTable for that slot and the acquired maps. Progress is cleared for all slots.
    /// </summary>
    private void resetData()
    {
        QuestTable table = NonMonoSingleton<GameTableManager>.instance.getTable<QuestTable>(eTable.Quest);

        var enumerator = m_quests.GetEnumerator();
        while (enumerator.MoveNext())
        {
            Quest quest = enumerator.Current.Value;

            if (eQuestSlot.Free == enumerator.Current.Key)
            {
                quest.tableId = 1;
            }
            else
            {
                QuestRow row = table.getRandRowBySlotIdx(enumerator.Current.Key, NonMonoSingleton<User>.instance.userMap.getAcquired());
                quest.tableId = row.id;
            }
            quest.completeFishIds.Clear();
        }
    }

    /// <summary>
    /// Copies each slot's id and fish ids element by element into new UserQuestData entries and
    /// hands them to UserDataSerializer under eUserDataKey.Quest.
    /// </summary>
    public void saveData()
    {
        UserQuestData.Data d = new UserQuestData.Data();
        {
            var enumerator = m_quests.GetEnumerator();
            while(enumerator.MoveNext())
            {
                UserQuestData.QuestData qd = new UserQuestData.QuestData();

                qd.questSlot = enumerator.Current.Key;
                qd.tableId = enumerator.Current.Value.tableId;
                for(int i=0; i < enumerator.Current.Value.completeFishIds.Count; ++i)
                {
                    qd.completeFishIds.Add(enumerator.Current.Value.completeFishIds[i]);
                }

                d.quests.Add(qd);
            }
        }

        UserDataSerializer s = new UserDataSerializer();
        s.setData<UserQuestData, UserQuestData.Data>(eUserDataKey.Quest, d);
    }
}
