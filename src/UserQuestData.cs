/*
 * Serializable user data for quests: each record holds a table id, a quest slot and a list of
 * completed fish ids.
 */
using System.Collections.Generic;
using NLib;

public class UserQuestData : DataSerializerData
{
    [System.Serializable]
    public class Data : SerializeData
    {
        public List<QuestData> quests = new List<QuestData>();
    }

    public class QuestData
    {
        public int tableId;
        public eQuestSlot questSlot;
        public List<int> completeFishIds = new List<int>();
    }
}
