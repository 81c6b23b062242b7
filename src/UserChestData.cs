/*
 * Serializable save data listing chests, each with its table id, item id, reward count and opened
 * flag.
 */
using System.Collections.Generic;
using NLib;

public class UserChestData : DataSerializerData
{
    [System.Serializable]
    public class Data : SerializeData
    {
        public List<ChestData> chestDatas = new List<ChestData>();
    }

    public class ChestData
    {
        public int tableId;
        public int itemId;
        public int rewardCount;
        public bool isOpened;
    }
}
