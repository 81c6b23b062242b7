/*
 * Reads one chest row: a chest type code, resource id, notificator prefab index, reward id, open
 * and closed sprite names and a name id, in that column order after the base columns.
 */
using NLib;

public class ChestRow : TableRow
{
    private eChestType m_chestType;
    private int m_resId;
    private int m_notificatorPrefabIndex;
    private int m_rewardId;
    private string m_openSpriteName;
    private string m_closeSpriteName;
    private int m_nameId;

    public eChestType chestType
    {
        get { return m_chestType; }
    }

    public int resId
    {
        get { return m_resId; }
    }

    public int notificatorPrefabIndex
    {
        get { return m_notificatorPrefabIndex; }
    }

    public int rewardId
    {
        get { return m_rewardId; }
    }

    public string openSpriteName
    {
        get { return m_openSpriteName; }
    }

    public string closeSpriteName
    {
        get { return m_closeSpriteName; }
    }

    public int nameId
    {
        get { return m_nameId; }
    }

    /// <summary>
    /// The read order must follow the table's columns; swapping two reads would silently load one
    /// column's value into another field.
    /// </summary>
    public override void parse(string[] cells, ref int i)
    {
        base.parse(cells, ref i);

        m_chestType = (eChestType)toInt(cells, ref i);
        m_resId = toInt(cells, ref i);
        m_notificatorPrefabIndex = toInt(cells, ref i);
        m_rewardId = toInt(cells, ref i);
        m_openSpriteName = toString(cells, ref i, false);
        m_closeSpriteName = toString(cells, ref i, false);
        m_nameId = toInt(cells, ref i);
    }
}
