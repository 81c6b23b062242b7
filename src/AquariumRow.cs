/*
 * Reads one aquarium row, including a comma-separated list of default slot ids that
 * containDefaultSlotId checks by membership.
 */
using System.Collections.Generic;
using NLib;

public class AquariumRow : TableRow
{
    private int m_bgMapResId;
    private List<int> m_defaultSlotIds;
    private long m_maxSafeGold;
    private float m_feedTime;

    public int bgMapResId
    {
        get { return m_bgMapResId; }
    }

    public long maxSafeGold
    {
        get { return m_maxSafeGold; }
    }

    public float feedTime
    {
        get { return m_feedTime; }
    }

    public override void parse(string[] cells, ref int i)
    {
        base.parse(cells, ref i);

        m_bgMapResId = toInt(cells, ref i);
        m_defaultSlotIds = toList<int>(cells, ',', ref i);
        // A cell that does not parse as a long leaves max safe gold at 0, because TryParse sets
        // its out value to 0 on failure.
        long.TryParse(toString(cells, ref i, false), out m_maxSafeGold);
        m_feedTime = toFloat(cells, ref i);
    }

    public bool containDefaultSlotId(int tableId)
    {
        return m_defaultSlotIds.Contains(tableId);
    }
}
