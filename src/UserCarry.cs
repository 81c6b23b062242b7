using System.Collections.Generic;
using NLib;

/// <summary>
/// The fishnet: caught fish kept on the boat until sold or sent to the aquarium. It holds at most
/// the equipped boat's carry count (UserStatus.maxCarry).
/// </summary>
public class UserCarry
{
    /// <summary>
    /// One fish in the net. Callers hand the same object back to removeFish, so two fish of one
    /// kind stay apart.
    /// </summary>
    public class CarryItem
    {
        public int fishTableId;
    }

    private List<CarryItem> m_items = new List<CarryItem>();

    public int count
    {
        get { return m_items.Count; }
    }

    public void initialize()
    {
        m_items.Clear();
    }

    public List<CarryItem>.Enumerator getEnumerator()
    {
        return m_items.GetEnumerator();
    }

    /// <summary>
    /// False, and nothing changes, when the net is already full.
    /// </summary>
    public bool addFish(int fishTableId)
    {
        if (NonMonoSingleton<User>.instance.userStatus.maxCarry <= m_items.Count)
            return false;

        CarryItem item = new CarryItem();
        item.fishTableId = fishTableId;
        m_items.Add(item);

        MonoSingleton<GameMsgManager>.instance.addMsg(new MsgUIRefreshCarry());
        MonoSingleton<GameMsgManager>.instance.addMsg(new MsgUIRefreshFishnetMarker());
        saveData();
        return true;
    }

    public void removeFish(CarryItem item)
    {
        if (m_items.Remove(item))
        {
            MonoSingleton<GameMsgManager>.instance.addMsg(new MsgUIRefreshFishnetMarker());
            saveData();
        }
    }

    /// <summary>
    /// Sum of the carried fish's table prices, without the crew bonus.
    /// </summary>
    public int getPrice()
    {
        FishTable fishTable = NonMonoSingleton<GameTableManager>.instance.getTable<FishTable>(eTable.Fish);
        int price = 0;
        for (int i = 0; i < m_items.Count; ++i)
        {
            price += fishTable.getRow<FishRow>(m_items[i].fishTableId).price;
        }
        return price;
    }

    /// <summary>
    /// Empties the net; the caller has already paid getPrice out.
    /// </summary>
    public void sellFish()
    {
        m_items.Clear();
        MonoSingleton<GameMsgManager>.instance.addMsg(new MsgUIRefreshFishnetMarker());
        saveData();
    }

    public void setData(SerializeData data)
    {
        if (data == null)
            return;

        UserCarryData.Data userCarryData = data as UserCarryData.Data;

        m_items.Clear();
        for (int i = 0; i < userCarryData.fishIds.Count; ++i)
        {
            CarryItem item = new CarryItem();
            item.fishTableId = userCarryData.fishIds[i];
            m_items.Add(item);
        }
    }

    public void saveData()
    {
        UserCarryData.Data userCarryData = new UserCarryData.Data();
        for (int i = 0; i < m_items.Count; ++i)
        {
            userCarryData.fishIds.Add(m_items[i].fishTableId);
        }

        UserDataSerializer userDataSerializer = new UserDataSerializer();
        userDataSerializer.setData<UserCarryData, UserCarryData.Data>(eUserDataKey.Carry, userCarryData);
    }
}
