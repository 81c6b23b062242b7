/*
 * Reads one achievement row: after the base columns come a type code cast to eAchievementType, an
 * integer value and an id string, in that column order.
 */
using NLib;

public class AchievementsRow : TableRow
{
    private eAchievementType m_achievementType;
    private int m_value;
    private string m_achievementId;

    public eAchievementType achievementType
    {
        get { return m_achievementType; }
    }

    /// <summary>
    /// Widens the int that parse reads to long, so the value always fits in int range.
    /// </summary>
    public long value
    {
        get { return m_value; }
    }

    public string achievementId
    {
        get { return m_achievementId; }
    }

    public override void parse(string[] cells, ref int i)
    {
        base.parse(cells, ref i);

        m_achievementType = (eAchievementType)toInt(cells, ref i);
        m_value = toInt(cells, ref i);
        m_achievementId = toString(cells, ref i, false);
    }
}
