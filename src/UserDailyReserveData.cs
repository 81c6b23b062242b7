/*
 * Daily reserve save data: current table id, end time kept as a string, and a reward-claimed flag.
 */
using NLib;

public class UserDailyReserveData : DataSerializerData
{
    [System.Serializable]
    public class Data : SerializeData
    {
        public int curTableId;
        public string reserveEndTime;
        public bool isGetReward;
    }
}
