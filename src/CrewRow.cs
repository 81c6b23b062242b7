/*
 * Reads one crew row: name id, resource id, sprite name, price and gold bonus rate, in column
 * order after the base columns.
 */
using NLib;

public class CrewRow : TableRow
{
    private int m_nameId;
    private int m_resId;
    /// <summary>
    /// Stays empty rather than null until parse replaces it with the sprite-name cell.
    /// </summary>
    private string m_spriteName = string.Empty;
    private int m_price;
    private float m_goldBonusRate;

    public int nameId
    {
        get { return m_nameId; }
    }

    public int resId
    {
        get { return m_resId; }
    }

    public string spriteName
    {
        get { return m_spriteName; }
    }

    public int price
    {
        get { return m_price; }
    }

    public float goldBonusRate
    {
        get { return m_goldBonusRate; }
    }

    public override void parse(string[] cells, ref int i)
    {
        base.parse(cells, ref i);

        m_nameId = toInt(cells, ref i);
        m_resId = toInt(cells, ref i);
        m_spriteName = toString(cells, ref i, false);
        m_price = toInt(cells, ref i);
        m_goldBonusRate = toFloat(cells, ref i);
    }
}
