using System.Collections.Generic;
using NLib;

/// <summary>
/// Tracks which boat rows are owned and which one is equipped. The equipped boat sets the boat
/// speed, move range and net capacity in UserStatus.
/// </summary>
public class UserBoat
{
    public class Boat
    {
        public bool isAcquired;
    }

    /// <summary>
    /// A fresh profile owns and sails this boat.
    /// </summary>
    private const int DefaultBoatId = 1;

    private int m_equipId = DefaultBoatId;
    private Dictionary<int, Boat> m_boats = new Dictionary<int, Boat>();

    public int equipId
    {
        get { return m_equipId; }
    }

    public void initialize()
    {
        BoatTable boatTable = NonMonoSingleton<GameTableManager>.instance.getTable<BoatTable>(eTable.Boat);
        boatTable.forEach<BoatRow>((int id, BoatRow row) =>
        {
            Boat boat = new Boat();
            if (id == DefaultBoatId)
            {
                boat.isAcquired = true;
                m_equipId = id;
            }
            m_boats.Add(id, boat);
        });
    }

    /// <summary>
    /// Marks the boat owned; gold is paid by the caller.
    /// </summary>
    public void acquire(int tableId)
    {
        Boat boat;
        if (m_boats.TryGetValue(tableId, out boat))
        {
            boat.isAcquired = true;
            MonoSingleton<GameMsgManager>.instance.addMsg(new MsgUIRefreshBoat());
            MonoSingleton<GameMsgManager>.instance.addMsg(new MsgUIRefreshCanAcquiresMarker());
            saveData();
        }
    }

    /// <summary>
    /// True as soon as one unowned boat's price can be paid from current gold.
    /// </summary>
    public bool canAcquires()
    {
        BoatTable boatTable = NonMonoSingleton<GameTableManager>.instance.getTable<BoatTable>(eTable.Boat);
        var it = m_boats.GetEnumerator();
        while (it.MoveNext())
        {
            if (it.Current.Value.isAcquired) continue;

            BoatRow boatRow = boatTable.getRow<BoatRow>(it.Current.Key);
            if (NonMonoSingleton<User>.instance.userCurrency.canDecreaseGold(boatRow.price))
                return true;
        }
        return false;
    }

    public bool isAcquired(int tableId)
    {
        Boat boat;
        if (m_boats.TryGetValue(tableId, out boat))
        {
            return boat.isAcquired;
        }
        return false;
    }

    /// <summary>
    /// Ids not in the boat table are ignored. The id is set before the messages, because
    /// MsgChangeBoat reads it; status is then recomputed for the new boat.
    /// </summary>
    public void equip(int tableId)
    {
        if (m_boats.ContainsKey(tableId) == false)
            return;

        m_equipId = tableId;

        MonoSingleton<GameMsgManager>.instance.addMsg(new MsgUIRefreshBoat());
        MonoSingleton<GameMsgManager>.instance.addMsg(new MsgChangeBoat());

        NonMonoSingleton<User>.instance.userStatus.calculate();
        MonoSingleton<GameMsgManager>.instance.addMsg(new MsgUIRefreshCarry());
        MonoSingleton<GameMsgManager>.instance.addMsg(new MsgUIRefreshFishnetMarker());
        saveData();
    }

    public Dictionary<int, Boat>.Enumerator getBoatsEnumerator()
    {
        return m_boats.GetEnumerator();
    }

    /// <summary>
    /// Ownership is cleared first, so boats missing from the save end up unowned. A saved equip id
    /// that is not in the table keeps the current one.
    /// </summary>
    public void setData(SerializeData data)
    {
        if (data == null)
            return;

        UserBoatData.Data userBoatData = data as UserBoatData.Data;

        var e = m_boats.GetEnumerator();
        while (e.MoveNext())
        {
            e.Current.Value.isAcquired = false;
        }

        for (int i = 0; i < userBoatData.boatDatas.Count; ++i)
        {
            Boat boat;
            if (m_boats.TryGetValue(userBoatData.boatDatas[i].tableId, out boat))
            {
                boat.isAcquired = true;
            }
        }

        if (m_boats.ContainsKey(userBoatData.equipId))
        {
            m_equipId = userBoatData.equipId;
        }
    }

    public void saveData()
    {
        UserBoatData.Data userBoatData = new UserBoatData.Data();

        var e = m_boats.GetEnumerator();
        while (e.MoveNext())
        {
            if (e.Current.Value.isAcquired)
            {
                UserBoatData.BoatData boatData = new UserBoatData.BoatData();
                boatData.tableId = e.Current.Key;
                userBoatData.boatDatas.Add(boatData);
            }
        }
        userBoatData.equipId = m_equipId;

        UserDataSerializer userDataSerializer = new UserDataSerializer();
        userDataSerializer.setData<UserBoatData, UserBoatData.Data>(eUserDataKey.Boat, userBoatData);
    }
}
