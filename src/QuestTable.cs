/*
 * Quest rows and a random pick among them. Each row holds name and description ids, a slot,
 * exactly three fish ids, a reward and a map id. QuestTable.getRandRowBySlotIdx filters the rows
 * by slot and by a list of allowed maps, then picks one of the matches with SystemRandom.
 */
using System;
using System.Collections.Generic;
using NLib;

public class QuestRow : TableRow
{
	int m_nameId;
	public int nameId{
		get{ return m_nameId; }
	}

	int m_descId;
	public int descId{
		get{ return m_descId; }
	}

	eQuestSlot m_eQuestSlot;
	public eQuestSlot eQuestSlot{
		get{ return m_eQuestSlot; }
	}

	int m_reward;
	public int reward{
		get{ return m_reward; }
	}

	List<int> m_fishIds = new List<int>();

	int m_mapId;
	public int mapId{
		get{ return m_mapId; }
	}

	public int fishIdsCount{
		get{ return m_fishIds.Count; }
	}

	public override void parse (string[] cells, ref int i)
	{
		base.parse(cells, ref i);
		m_nameId = toInt(cells, ref i);
		m_descId = toInt(cells, ref i);
		m_eQuestSlot = (eQuestSlot)toInt(cells, ref i);
		// The three fish columns are always added, zeros included, so fishIdsCount is 3 after one
		// parse and containFishId(0) is true when any column is 0.
		m_fishIds.Add(toInt(cells, ref i));
		m_fishIds.Add(toInt(cells, ref i));
		m_fishIds.Add(toInt(cells, ref i));
		m_reward = toInt(cells, ref i);
		m_mapId = toInt(cells, ref i);
	}

	public List<int>.Enumerator getFishEnumerator()
	{
		return m_fishIds.GetEnumerator();
	}

	/// <summary>
	/// Returns a new list, so changes by the caller do not touch the row's own fish ids.
	/// </summary>
	public List<int> getFishList()
	{
		var lists = new List<int>();
		var iter = getFishEnumerator();
		while(iter.MoveNext())
		{
			lists.Add(iter.Current);
		}
		return lists;
	}

	public bool containFishId(int fishId)
	{
		return m_fishIds.Contains(fishId);
	}
}

public class QuestTable : Table<QuestRow>
{
	public QuestTable()
	{
	}

	public QuestRow getRandRowBySlotIdx(eQuestSlot eSlot, List<int> mapIds)
	{
		var lists = new List<QuestRow>();
		var iter = getEnumerator();
		while(iter.MoveNext())
		{
			var row = iter.Current.Value as QuestRow;
			// mapIds must not be null, since Contains is called on it for every row.
			if(row.eQuestSlot == eSlot && mapIds.Contains(row.mapId))
				lists.Add(row);
		}
		
		if(0 < lists.Count)
			return lists[SystemRandom.range(0, lists.Count - 1)];
		// Null when no row has both the slot and one of the given map ids.
		return null;
	}
}
