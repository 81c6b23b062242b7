/*
 * Summon rules: a fish id to summon, a duration, and a list of fish id and count conditions. The
 * conditions are built from two comma-separated cells that are paired by index.
 */
using System;
using System.Collections.Generic;
using NLib;

public class SummonRow : TableRow
{
	int m_summonFishId;
	public int summonFishId{
		get{ return m_summonFishId; }
	}

	float m_duration;
	public float duration{
		get{ return m_duration; }
	}

	List<Condition> m_conditions = new List<Condition>();

	public override void parse (string[] cells, ref int i)
	{
		base.parse (cells, ref i);

		m_summonFishId = toInt(cells, ref i);
		m_duration = toFloat(cells, ref i);

		// Example: the cells "101,102" and "3,5" become the conditions (101, 3) and (102, 5); the
		// assert expects both lists to have the same length.
		var fishIds = toList<int>(cells, ',', ref i);
		var counts = toList<int>(cells, ',', ref i);
		NLib.Console.assert(fishIds.Count == counts.Count);
		for(int n=0; n < fishIds.Count; ++n)
		{
			var condition = new Condition();
			condition.fishId = fishIds[n];
			condition.count = counts[n];
			m_conditions.Add(condition);
		}
	}

	public List<Condition>.Enumerator getConditionsEnumerator()
	{
		return m_conditions.GetEnumerator();
	}

	public class Condition
	{
		public int fishId;
		public int count;
	}
}

public class SummonTable : Table<SummonRow>
{
	public SummonTable()
	{
	}
}
