/*
 * Tracks the fishing line's upgrade step as a row id in the fish line table and caches the line
 * length from that row. upgrade follows the row's nextId, refreshes the length, saves,
 * recalculates the user's status and posts a refresh message. canUpgrade and isMaxLevel report
 * whether a further step is possible and affordable. Only the row id is saved, so the length is
 * read back from the table on load.
 */
using NLib;

public class UserFishLine
{
    private float m_length;
    private int m_tableId = 1;

    public int tableId {
        get{ return m_tableId; }
    }

    public float length
    {
        get{ return m_length; }
    }

    /// <summary>
    /// Level and upgrade price are looked up from the current row on each read rather than cached.
    /// </summary>
    public int level
    {
        get{ return NonMonoSingleton<GameTableManager>.instance.getRow<FishLineRow> (eTable.FishLine, m_tableId).level; }
    }

    public int upgradePrice
    {
        get { return NonMonoSingleton<GameTableManager>.instance.getRow<FishLineRow> (eTable.FishLine, m_tableId).upgradePrice; }
    }

    public void initialize ()
    {
        FishLineRow tableData = NonMonoSingleton<GameTableManager>.instance.getRow<FishLineRow> (eTable.FishLine, 1);
        m_tableId = tableData.id;
        m_length = tableData.length;
    }

    /// <summary>
    /// A nextId of zero or less marks the last step and leaves everything unchanged.
    /// </summary>
    public void upgrade ()
    {
        if (0 < m_tableId) {
            FishLineRow tableData = NonMonoSingleton<GameTableManager>.instance.getRow<FishLineRow> (eTable.FishLine, m_tableId);

            // 다음 업그레이드 단계가 존재하는 경우에만...
            if (0 < tableData.nextId) {
                FishLineRow newTableData = NonMonoSingleton<GameTableManager>.instance.getRow<FishLineRow> (eTable.FishLine, tableData.nextId);
                m_tableId = newTableData.id;
                m_length = newTableData.length;
                FirebaseAnalytics.setUserPropertyUpgrade("User_FishLine", newTableData.level);
                saveData ();

                NonMonoSingleton<User>.instance.userStatus.calculate();
                MonoSingleton<GameMsgManager>.instance.addMsg(new MsgUIRefreshUpgradeLevel());
            }
        }
    }

    public bool canUpgrade ()
    {
        if (isMaxLevel ()) return false;

        FishLineRow tableData = NonMonoSingleton<GameTableManager>.instance.getRow<FishLineRow> (eTable.FishLine, m_tableId);
        // Uses the current row's upgradePrice, the cost of moving to the next step.
        if (NonMonoSingleton<User>.instance.userCurrency.canDecreaseGold (tableData.upgradePrice)) {
            return true;
        }

        return false;
    }

    public bool isMaxLevel ()
    {
        FishLineTable fishLineTable = NonMonoSingleton<GameTableManager>.instance.getTable<FishLineTable> (eTable.FishLine);
        // Treats ids as running from 1 to rowCount, so with 10 rows an id of 10 or more is the top
        // step.
        if (fishLineTable.rowCount <= m_tableId) {
            
            return true;
        }

        return false;
    }

    public void setData (SerializeData data)
    {
        if (data == null)
            return;

        UserFishLineData.Data userFishLineData = data as UserFishLineData.Data;

        int rowCount = NonMonoSingleton<GameTableManager>.instance.getTable<FishLineTable> (eTable.FishLine).rowCount;
        // Saved ids above the row count are clamped, e.g. 15 with 10 rows loads as 10, and the
        // length is then taken from that row.
        if (rowCount < userFishLineData.tableId)
            m_tableId = rowCount;
        else
            m_tableId = userFishLineData.tableId;

        FishLineRow tableData = NonMonoSingleton<GameTableManager>.instance.getRow<FishLineRow> (eTable.FishLine, m_tableId);
        m_length = tableData.length;
    }

    public void saveData ()
    {
        UserFishLineData.Data userFishLineData = new UserFishLineData.Data ();
        userFishLineData.tableId = m_tableId;

        UserDataSerializer userDataSerializer = new UserDataSerializer ();
        userDataSerializer.setData<UserFishLineData, UserFishLineData.Data> (eUserDataKey.FishLine, userFishLineData);
    }
}
