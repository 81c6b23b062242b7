/*
 * Reel upgrade levels. Each row holds a level, a line length percentage and an upgrade price, and
 * nextId points to the row of the following level. The table adds nothing.
 */
using NLib;

public class ReelRow : TableRow
{
	int m_level;
	public int level{
		get{ return m_level; }
	}

	float m_lengthPercent;
	public float lengthPercent{
		get{ return m_lengthPercent; }
	}

	int m_upgradePrice;
	public int upgradePrice{
		get{ return m_upgradePrice; }
	}

	int m_nextId;
	public int nextId{
		get{ return m_nextId; }
	}

	public override void parse (string[] cells, ref int i)
	{
		base.parse(cells, ref i);

		// Columns after the base ones are read in this order: level, length percent, price, next
		// id.
		m_level = toInt(cells, ref i);
		m_lengthPercent  = toFloat(cells, ref i);
		m_upgradePrice = toInt(cells, ref i);
		m_nextId = toInt(cells, ref i);
	}
}

public class ReelTable : Table<ReelRow>
{
	public ReelTable()
	{
	}
}
