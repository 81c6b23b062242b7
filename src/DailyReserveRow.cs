/*
 * Reads one daily reserve row: a reward id and a next id, in that column order.
 */
using NLib;

public class DailyReserveRow : TableRow
{
    private int m_rewardId;
    private int m_nextId;

    public int rewardId
    {
        get { return m_rewardId; }
    }

    public int nextId
    {
        get { return m_nextId; }
    }

    public override void parse(string[] cells, ref int i)
    {
        base.parse(cells, ref i);

        m_rewardId = toInt(cells, ref i);
        m_nextId = toInt(cells, ref i);
    }
}
