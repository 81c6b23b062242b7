/*
 * Save data storing a single fishing-line table id.
 */
using NLib;

public class UserFishLineData : DataSerializerData
{
    [System.Serializable]
    public class Data : SerializeData
    {
        public int tableId;
    }
}
