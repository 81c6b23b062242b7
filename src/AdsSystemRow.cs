/*
 * Reads one ad system row: unit enum code, unit index, interval time, reward id, then two flag
 * cells, in column order after the base columns.
 */
using NLib;

public class AdsSystemRow : TableRow
{
    private AdsUnit.eUnit m_adsUnit;
    private int m_adsUnitIndex;
    private int m_intervalTime;
    private int m_rewardId;
    private bool m_active;
    private bool m_isAffectNoAds;

    public AdsUnit.eUnit adsUnit
    {
        get { return m_adsUnit; }
    }

    public int adsUnitIndex
    {
        get { return m_adsUnitIndex; }
    }

    public int intervalTime
    {
        get { return m_intervalTime; }
    }

    public int rewardId
    {
        get { return m_rewardId; }
    }

    public bool active
    {
        get { return m_active; }
    }

    public bool isAffectNoAds
    {
        get { return m_isAffectNoAds; }
    }

    public override void parse(string[] cells, ref int i)
    {
        base.parse(cells, ref i);

        m_adsUnit = (AdsUnit.eUnit)toInt(cells, ref i);
        m_adsUnitIndex = toInt(cells, ref i);
        m_intervalTime = toInt(cells, ref i);
        m_rewardId = toInt(cells, ref i);
        // Only a cell of exactly 1 gives true; 0, 2 or any other integer gives false, and the same
        // rule holds for the next flag.
        m_active = toInt(cells, ref i) == 1 ? true : false;
        m_isAffectNoAds = toInt(cells, ref i) == 1 ? true : false;
    }
}
