/*
 * Rod upgrade levels, each with a power value, an upgrade price and the id of the next row.
 * RodTable can also find the level needed to reach a given power.
 */
using NLib;

public class RodRow : TableRow
{
	int m_level;
	public int level{
		get{ return m_level; }
	}

	float m_power;
	public float power{
		get{ return m_power; }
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

		m_level = toInt(cells, ref i);
		m_power  = toFloat(cells, ref i);
		m_upgradePrice = toInt(cells, ref i);
		m_nextId = toInt(cells, ref i);
	}
}

public class RodTable : Table<RodRow>
{
	public RodTable()
	{
	}

	/// <summary>
	/// Returns the level of the first row, in enumeration order, whose power is at least the given
	/// value, or 0 if none is. Example: rows with powers 10, 20 and 30 at levels 1, 2 and 3 in that
	/// order give level 2 for power 15 and 0 for power 40.
	/// </summary>
	public int getNeedLevelByPower(float power)
	{
		var iter = getEnumerator();
		while(iter.MoveNext())
		{
			var row = iter.Current.Value as RodRow;
			if(power <= row.power)
				return row.level;
		}
		return 0;
	}
}
