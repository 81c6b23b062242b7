/*
 * Serializable user data for option items: one record per table id, with its count and its
 * equipped and newly acquired flags.
 */
using System.Collections.Generic;
using NLib;

public class UserOptionItemData : DataSerializerData
{
    [System.Serializable]
    public class Data : SerializeData
    {
        public List<OptionItemData> items = new List<OptionItemData>();
    }

    public class OptionItemData
    {
        public int tableId;
        public int count;
        public bool isEquip;
        public bool isNewAcquired;
    }
}
