/*
 * Serializable save data for boats: the owned boats by table id and the id of the equipped one.
 */
using System.Collections.Generic;
using NLib;

public class UserBoatData : DataSerializerData
{
    [System.Serializable]
    public class Data : SerializeData
    {
        /// <summary>
        /// Owned boats only.
        /// </summary>
        public List<BoatData> boatDatas = new List<BoatData>();
        public int equipId;
    }

    public class BoatData
    {
        public int tableId;
    }
}
