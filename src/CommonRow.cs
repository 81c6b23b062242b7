using System;
using NLib;

/// <summary>
/// Single-value setting, kept as string, float and int.
/// </summary>
public class CommonRow : TableRow
{
    private int m_intValue;
    private string m_stringValue;
    private float m_floatValue;

    public int intValue
    {
        get { return m_intValue; }
    }

    public string stringValue
    {
        get { return m_stringValue; }
    }

    public float floatVlaue
    {
        get { return m_floatValue; }
    }

    public override void parse(string[] cells, ref int i)
    {
        base.parse(cells, ref i);

        m_stringValue = toString(cells, ref i, false);

        try
        {
            // The float is set first, so a value such as "1.5" keeps its float while the int
            // conversion throws and int stays 0. Table numbers are read the same on every device.
            m_floatValue = Convert.ToSingle(m_stringValue, System.Globalization.CultureInfo.InvariantCulture);
            m_intValue = Convert.ToInt32(m_stringValue, System.Globalization.CultureInfo.InvariantCulture);
        }
        catch (Exception e)
        {
            NLib.Console.error("string value change error : {0}, {1}", m_stringValue, e.ToString());
        }
    }
}
