/*
 * Save data holding the player's gold as a long.
 */
using NLib;

public class UserCurrencyData : DataSerializerData
{
    [System.Serializable]
    public class Data : SerializeData
    {
        public long gold;
    }
}
