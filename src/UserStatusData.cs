/*
 * Serializable user data holding the power, length and bait HP values.
 */
using NLib;

public class UserStatusData : DataSerializerData
{
    [System.Serializable]
    public class Data : SerializeData
    {
        public int power;
        public int length;
        public int baitHp;
    }
}
