/*
 * Serializable user data holding the reel's table id.
 */
using NLib;

public class UserReelData : DataSerializerData
{
    [System.Serializable]
    public class Data : SerializeData
    {
        public int tableId;
    }
}
