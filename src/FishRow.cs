/*
 * Reads one fish row from table cells and exposes its fields read-only. The habitat map ids are
 * kept as a list that callers reach only through an enumerator.
 */
using System.Collections.Generic;
using NLib;

public class FishRow : TableRow
{
    private bool m_active;
    private int m_resId;
    private string m_spriteName = string.Empty;
    private eFishType m_fishType;
    private int m_nameId;
    private int m_descId;
    private eSizeType m_eSizeType;
    private float m_power;
    private int m_price;
    private int m_collect;
    private List<int> m_habitatMapIds;
    private float m_collectTime;

    public bool active
    {
        get { return m_active; }
    }

    public int resId
    {
        get { return m_resId; }
    }

    public string spriteName
    {
        get { return m_spriteName; }
    }

    public eFishType fishType
    {
        get { return m_fishType; }
    }

    public int nameId
    {
        get { return m_nameId; }
    }

    public int descId
    {
        get { return m_descId; }
    }

    public eSizeType eSizeType
    {
        get { return m_eSizeType; }
    }

    public float power
    {
        get { return m_power; }
    }

    public int price
    {
        get { return m_price; }
    }

    public int collect
    {
        get { return m_collect; }
    }

    public float collectTime
    {
        get { return m_collectTime; }
    }

    /***************************************************************
     * Public Methods 
     ***************************************************************/
    public override void parse(string[] cells, ref int i)
    {
        base.parse(cells, ref i);

        // The first cell after the base columns goes through toBool, unlike the ads rows, which
        // compare an integer with 1.
        m_active = toBool(cells, ref i);
        m_resId = toInt(cells, ref i);
        m_spriteName = toString(cells, ref i, false);
        m_fishType = (eFishType)toInt(cells, ref i);
        m_nameId = toInt(cells, ref i);
        m_descId = toInt(cells, ref i);
        m_eSizeType = (eSizeType)toInt(cells, ref i);
        m_power = toFloat(cells, ref i);
        m_price = toInt(cells, ref i);
        // The habitat list sits between price and collect in the columns, so it is read here even
        // though the collect field is declared before it. Moving this line would shift every later
        // column.
        m_habitatMapIds = toList<int>(cells, ',', ref i);
        m_collect = toInt(cells, ref i);
        m_collectTime = toFloat(cells, ref i);
    }

    /// <summary>
    /// Returns the list's struct enumerator, so callers can walk the habitat ids without holding a
    /// reference to the list itself.
    /// </summary>
    public List<int>.Enumerator getHabitatMapIdsEnumerator()
    {
        return m_habitatMapIds.GetEnumerator();
    }
}
