/*
 * Reads one boat row in fixed column order after the base columns: resource id, name id, sprite
 * name, speed, carry, move and price.
 */
using NLib;

public class BoatRow : TableRow
{
    private int m_resId;
    private int m_nameId;
    /// <summary>
    /// Starts empty rather than null, so the getter never returns null before parse runs.
    /// </summary>
    private string m_spriteName = string.Empty;
    private float m_speed;
    private int m_carry;
    private float m_move;
    private int m_price;

    public int resId
    {
        get { return m_resId; }
    }

    public int nameId
    {
        get { return m_nameId; }
    }

    public string spriteName
    {
        get { return m_spriteName; }
    }

    public float speed
    {
        get { return m_speed; }
    }

    public int carry
    {
        get { return m_carry; }
    }

    public float move
    {
        get { return m_move; }
    }

    public int price
    {
        get { return m_price; }
    }

    public override void parse(string[] cells, ref int i)
    {
        base.parse(cells, ref i);

        m_resId = toInt(cells, ref i);
        m_nameId = toInt(cells, ref i);
        m_spriteName = toString(cells, ref i, false);
        m_speed = toFloat(cells, ref i);
        m_carry = toInt(cells, ref i);
        m_move = toFloat(cells, ref i);
        m_price = toInt(cells, ref i);
    }
}
