/*
 * Reads one ad id row. After the base columns come, in this order, integer codes cast to the ad
 * company, device and unit enums, a unit index, then an app id and a unit id as strings. The
 * statement order in parse decides which cell feeds which field.
 */
using NLib;

public class AdsIdRow : TableRow
{
    private AdsUnit.eCom m_com;
    private eDevice m_device;
    private AdsUnit.eUnit m_unit;
    private int m_unitIndex;
    private string m_appId;
    private string m_unitId;

    public AdsUnit.eCom com
    {
        get { return m_com; }
    }

    public eDevice device
    {
        get { return m_device; }
    }

    public AdsUnit.eUnit unit
    {
        get { return m_unit; }
    }

    public int unitIndex
    {
        get { return m_unitIndex; }
    }

    public string appId
    {
        get { return m_appId; }
    }

    public string unitId
    {
        get { return m_unitId; }
    }

    public override void parse(string[] cells, ref int i)
    {
        base.parse(cells, ref i);

        m_com = (AdsUnit.eCom)toInt(cells, ref i);
        m_device = (eDevice)toInt(cells, ref i);
        m_unit = (AdsUnit.eUnit)toInt(cells, ref i);
        m_unitIndex = toInt(cells, ref i);
        m_appId = toString(cells, ref i, false);
        m_unitId = toString(cells, ref i, false);
    }
}
