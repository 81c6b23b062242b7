/*
 * Serializable user data holding the rod's table id.
 */
using NLib;

public class UserRodData : DataSerializerData
{
    [System.Serializable]
    public class Data : SerializeData
    {
        public int tableId;
    }
}
