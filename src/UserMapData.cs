/*
 * Serializable user data for maps: the current map id, plus an entry flag for each map table id.
 */
using System.Collections.Generic;
using NLib;

public class UserMapData : DataSerializerData
{
    [System.Serializable]
    public class Data : SerializeData
    {
        public int curMapId;
        public List<MapData> mapDatas = new List<MapData>();
    }

    public class MapData
    {
        public int tableId;
        public bool isEntry;
    }
}
