/*
 * Holds the player's rod level as a Rod table row id plus that row's power, which
 * UserStatus.calculate copies into its own power. upgrade moves one step along the row's nextId
 * chain, saves, recalculates status and queues a UI refresh, gated by canUpgrade and isMaxLevel.
 * setData restores the saved id, clamped to the table's row count, and re-reads power from the
 * row.
 */
using NLib;

public class UserRod
{
    /// <summary>
    /// Starts at 1 so level and upgradePrice resolve to the first row before initialize or setData
    /// runs.
    /// </summary>
    private int m_tableId = 1;
    public int tableId { get { return m_tableId; } }

    private float m_power;
    public float power { get { return m_power; } }

    /// <summary>
    /// Both properties look the row up on every read instead of caching it.
    /// </summary>
    public int level { get { return NonMonoSingleton<GameTableManager>.instance.getRow<RodRow>(eTable.Rod, m_tableId).level; } }
    public int upgradePrice { get { return NonMonoSingleton<GameTableManager>.instance.getRow<RodRow>(eTable.Rod, m_tableId).upgradePrice; } }

    public void initialize()
    {
        RodRow row = NonMonoSingleton<GameTableManager>.instance.getRow<RodRow>(eTable.Rod, 1);
        m_tableId = row.id;
        m_power = row.power;
    }

    /// <summary>
    /// Does nothing when tableId is not positive or the row's nextId is 0 or less; no gold is
    /// deducted here.
    /// </summary>
    public void upgrade()
    {
        if (0 < m_tableId)
        {
            RodRow row = NonMonoSingleton<GameTableManager>.instance.getRow<RodRow>(eTable.Rod, m_tableId);
            if (0 < row.nextId)
            {
                RodRow nextRow = NonMonoSingleton<GameTableManager>.instance.getRow<RodRow>(eTable.Rod, row.nextId);
                m_tableId = nextRow.id;
                m_power = nextRow.power;

                FirebaseAnalytics.setUserPropertyUpgrade("User_Rod", nextRow.level);

                // Saving precedes UserStatus.calculate, which picks up the new power before the UI
                // refresh message goes out.
                saveData();
                NonMonoSingleton<User>.instance.userStatus.calculate();
                MonoSingleton<GameMsgManager>.instance.addMsg(new MsgUIRefreshUpgradeLevel());
            }
        }
    }

    /// <summary>
    /// True only below max level and when userCurrency can take the current row's upgradePrice in
    /// gold.
    /// </summary>
    public bool canUpgrade()
    {
        if (true == isMaxLevel())
        {
            return false;
        }

        RodRow row = NonMonoSingleton<GameTableManager>.instance.getRow<RodRow>(eTable.Rod, m_tableId);
        if (true == NonMonoSingleton<User>.instance.userCurrency.canDecreaseGold(row.upgradePrice))
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Treats rowCount as the highest id: with 5 rows, tableId 5 is max.
    /// </summary>
    public bool isMaxLevel()
    {
        RodTable table = NonMonoSingleton<GameTableManager>.instance.getTable<RodTable>(eTable.Rod);
        return (table.rowCount <= m_tableId) ? true : false;
    }

    /// <summary>
    /// Null data keeps the initialize values. A saved id of 9 with 5 rows is clamped to 5; power
    /// comes from that row rather than from the save.
    /// </summary>
    public void setData(SerializeData data)
    {
        if (null == data)
        {
            return;
        }
        UserRodData.Data d = data as UserRodData.Data;

        RodTable table = NonMonoSingleton<GameTableManager>.instance.getTable<RodTable>(eTable.Rod);
        int maxLevel = table.rowCount;
        if (maxLevel < d.tableId)
        {
            m_tableId = maxLevel;
        }
        else
        {
            m_tableId = d.tableId;
        }
        RodRow row = NonMonoSingleton<GameTableManager>.instance.getRow<RodRow>(eTable.Rod, m_tableId);
        m_power = row.power;
    }

    public void saveData()
    {
        UserRodData.Data d = new UserRodData.Data();
        d.tableId = m_tableId;

        UserDataSerializer s = new UserDataSerializer();
        s.setData<UserRodData, UserRodData.Data>(eUserDataKey.Rod, d);
    }
}
