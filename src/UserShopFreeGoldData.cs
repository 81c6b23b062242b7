/*
 * Serializable user data storing the shop's free-gold start time as a string.
 */
using System;
using NLib;

public class UserShopFreeGoldData : DataSerializerData
{
    [Serializable]
    public class Data : SerializeData
    {
        public string startTime;
    }
}
