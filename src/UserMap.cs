/*
 * Tracks which maps from the map table are unlocked and entered, plus the current map. initialize
 * creates one entry per table row and makes the Hole map unlocked, entered and current. acquire,
 * entry and the curMapId setter save at once, and unknown ids are ignored. Saved data lists only
 * unlocked maps with their entry flag plus the current map id, and setData rebuilds state after a
 * full reset.
 */
using System.Collections.Generic;
using NLib;

public class UserMap
{
    public class Map
    {
        public bool isAcquired;
        public bool isEntry;
    }

    /// <summary>
    /// Filled once by initialize; later calls only flip flags, so ids not in the table never
    /// appear.
    /// </summary>
    private Dictionary<int, Map> m_maps = new Dictionary<int, Map> ();

    private int m_curMapId = 1;
    public int curMapId {
        get { return m_curMapId; }
        set
        {
            m_curMapId = value;
            saveData ();
        }
    }

    public void initialize ()
    {
        MapTable mapTable = NonMonoSingleton<GameTableManager>.instance.getTable<MapTable>(eTable.Map);
        mapTable.forEach<MapRow>( (int id, MapRow row ) =>
        {
            Map map = new Map ();
            if (id == (int)eMap.Hole)
            {
                map.isAcquired = true;
                map.isEntry = true;
                m_curMapId = id;
            }
            m_maps.Add (id, map);
        });
    }

    public Dictionary<int, Map>.Enumerator getEnumerator ()
    {
        return m_maps.GetEnumerator ();
    }

    public void acquire (int tableId)
    {
        Map map;
        if (m_maps.TryGetValue (tableId, out map))
        {
            map.isAcquired = true;
            saveData ();
        }
    }

    public bool isAcquired (int tableId)
    {
        Map map;
        if (m_maps.TryGetValue (tableId, out map))
        {
            return map.isAcquired;
        }

        return false;
    }

    /// <summary>
    /// Builds a new list on each call, in dictionary enumeration order.
    /// </summary>
    public List<int> getAcquired()
    {
        List<int> acquired = new List<int>();

        var e = m_maps.GetEnumerator();
        while (e.MoveNext())
        {
            Map map = e.Current.Value;
            if(true == map.isAcquired)
            {
               acquired.Add(e.Current.Key);
            }
        }

        return acquired;
    }

    public void entry (int tableId)
    {
        Map map;
        if (m_maps.TryGetValue (tableId, out map))
        {
            map.isEntry = true;
            saveData ();
        }
    }


    public bool isEntry (int tableId)
    {
        Map map;
        if (m_maps.TryGetValue (tableId, out map))
        {
            return map.isEntry;
        }

        return false;
    }

    /// <summary>
    /// Null data leaves the state untouched. Otherwise all flags are cleared and the current map
    /// falls back to Hole, then each saved id found in the table is marked unlocked.
    /// </summary>
    public void setData (SerializeData data)
    {
        if (data == null)
            return;

        resetData ();

        UserMapData.Data userMapData = data as UserMapData.Data;
        for (int i = 0; i < userMapData.mapDatas.Count; ++i)
        {
            int tableId = userMapData.mapDatas [i].tableId;
            Map map;
            if (m_maps.TryGetValue (tableId, out map))
            {
                map.isAcquired = true;
                // 마을은 무조건 입장 할 수 있도록 한다
                if (tableId == (int)eMap.Hole) {
                    map.isEntry = true;
                } else {
                    map.isEntry = userMapData.mapDatas [i].isEntry;
                }
            }
        }

        // 기존 방법 복원
        if (0 < userMapData.curMapId) {
            // A saved current id of zero or less keeps the Hole default set by resetData.
            m_curMapId = userMapData.curMapId;
        }
    }

    private void resetData ()
    {
        var e = m_maps.GetEnumerator ();
        while (e.MoveNext ())
        {
            Map map = e.Current.Value;
            map.isAcquired = false;
            map.isEntry = false;
        }
        m_curMapId = (int)eMap.Hole;
    }

    public void saveData ()
    {
        UserMapData.Data mapData = new UserMapData.Data ();

        var e = m_maps.GetEnumerator ();
        while (e.MoveNext ())
        {
            // Locked maps are left out, so their entry flags are not stored, and after a load they
            // read as locked and not entered.
            if (e.Current.Value.isAcquired)
            {
                UserMapData.MapData data = new UserMapData.MapData ();
                data.tableId = e.Current.Key;
                data.isEntry = e.Current.Value.isEntry;
                mapData.mapDatas.Add(data);
            }
        }

        // 기존 방식.
        mapData.curMapId = m_curMapId;
        UserDataSerializer userDataSerializer = new UserDataSerializer ();
        userDataSerializer.setData<UserMapData, UserMapData.Data> (eUserDataKey.Map, mapData);
    }
}
