/*
 * Reads one fishing line level: level number, line length, upgrade price and next id, in that
 * column order after the base columns.
 */
using NLib;

public class FishLineRow : TableRow
{
    private int m_level;
    private float m_length;
    private int m_upgradePrice;
    private int m_nextId;

    public int level
    {
        get { return m_level; }
    }

    public float length
    {
        get { return m_length; }
    }

    public int upgradePrice
    {
        get { return m_upgradePrice; }
    }

    public int nextId
    {
        get { return m_nextId; }
    }

    public override void parse(string[] cells, ref int i)
    {
        base.parse(cells, ref i);

        m_level = toInt(cells, ref i);
        m_length = toFloat(cells, ref i);
        m_upgradePrice = toInt(cells, ref i);
        m_nextId = toInt(cells, ref i);
    }
}
