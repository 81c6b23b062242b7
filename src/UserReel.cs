/*
 * Holds the player's reel level as a Reel table row id plus that row's lengthPercent, which
 * UserStatus.calculate reads when it works out line length. upgrade moves one step along the row's
 * nextId chain, saves, recalculates status and queues a UI refresh, while canUpgrade and
 * isMaxLevel gate it. setData restores the saved id, clamped to the table's row count, and
 * re-reads lengthPercent from the row.
 */
using NLib;

public class UserReel
{
    /// <summary>
    /// Starts at 1 so tableId, level and upgradePrice resolve to the first row even before
    /// initialize or setData runs.
    /// </summary>
    private int m_tableId = 1;
    public int tableId { get { return m_tableId; } }

    private float m_lengthPercent;
    public float lengthPercent { get { return m_lengthPercent; } }

    /// <summary>
    /// level and upgradePrice look the row up on every read instead of caching it.
    /// </summary>
    public int level { get { return NonMonoSingleton<GameTableManager>.instance.getRow<ReelRow>(eTable.Reel, m_tableId).level; } }
    public int upgradePrice { get { return NonMonoSingleton<GameTableManager>.instance.getRow<ReelRow>(eTable.Reel, m_tableId).upgradePrice; } }

    public void initialize()
    {
        ReelRow row = NonMonoSingleton<GameTableManager>.instance.getRow<ReelRow>(eTable.Reel, 1);
        m_tableId = row.id;
        m_lengthPercent = row.lengthPercent;
    }

    /// <summary>
    /// Does nothing when tableId is not positive or the current row's nextId is 0 or less, so
    /// calling it at the last row changes nothing. No gold is deducted in this method.
    /// </summary>
    public void upgrade()
    {
        if (0 < m_tableId)
        {
            ReelRow row = NonMonoSingleton<GameTableManager>.instance.getRow<ReelRow>(eTable.Reel, m_tableId);
            if (0 < row.nextId)
            {
                ReelRow nextRow = NonMonoSingleton<GameTableManager>.instance.getRow<ReelRow>(eTable.Reel, row.nextId);
                m_tableId = nextRow.id;
                m_lengthPercent = nextRow.lengthPercent;

                FirebaseAnalytics.setUserPropertyUpgrade("User_Reel", nextRow.level);

                // Saving comes first, then UserStatus.calculate so the new lengthPercent reaches
                // the derived length before the UI refresh message is queued.
                saveData();
                NonMonoSingleton<User>.instance.userStatus.calculate();
                MonoSingleton<GameMsgManager>.instance.addMsg(new MsgUIRefreshUpgradeLevel());
            }
        }
    }

    /// <summary>
    /// True only below max level and when userCurrency reports it can take the current row's
    /// upgradePrice in gold.
    /// </summary>
    public bool canUpgrade()
    {
        if(true==isMaxLevel())
        {
            return false;
        }

        ReelRow row = NonMonoSingleton<GameTableManager>.instance.getRow<ReelRow>(eTable.Reel, m_tableId);
        if(true==NonMonoSingleton<User>.instance.userCurrency.canDecreaseGold(row.upgradePrice))
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Treats the row count as the highest id, which assumes ids run from 1 to rowCount: with 5
    /// rows, tableId 5 counts as max.
    /// </summary>
    public bool isMaxLevel()
    {
        ReelTable table = NonMonoSingleton<GameTableManager>.instance.getTable<ReelTable>(eTable.Reel);
        return (table.rowCount <= m_tableId) ? true : false;
    }

    /// <summary>
    /// Null data leaves the values from initialize. A saved id above rowCount is clamped: a saved 7
    /// with 5 rows gives 5. lengthPercent is not saved but read back from the chosen row.
    /// </summary>
    public void setData(SerializeData data)
    {
        if(null==data)
        {
            return;
        }
        UserReelData.Data d = data as UserReelData.Data;

        ReelTable table = NonMonoSingleton<GameTableManager>.instance.getTable<ReelTable>(eTable.Reel);
        int maxLevel = table.rowCount;
        if(maxLevel < d.tableId)
        {
            m_tableId = maxLevel;
        }
        else
        {
            m_tableId = d.tableId;
        }
        ReelRow row = NonMonoSingleton<GameTableManager>.instance.getRow<ReelRow>(eTable.Reel, m_tableId);
        m_lengthPercent = row.lengthPercent;
    }

    public void saveData()
    {
        UserReelData.Data d = new UserReelData.Data();
        d.tableId = m_tableId;

        UserDataSerializer s = new UserDataSerializer();
        s.setData<UserReelData, UserReelData.Data>(eUserDataKey.Reel, d);
    }
}
