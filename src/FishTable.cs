/*
 * Fish table that, once loading ends, groups rows by size type and counts active rows. loadDone
 * first builds one list per eSizeType other than None and fills it with rows, then counts the rows
 * whose active flag is set. Lookups hand out the lists themselves.
 */
using System.Collections.Generic;
using UnityEngine;
using NLib;
using System;

public class FishTable : Table<FishRow>
{
	public FishTable()
	{
	}

	int m_activeRowCount;
	public int activeRowCount{
		get{ return m_activeRowCount; }
	}

	protected override void loadDone()
	{
		createSortFishSizeList();
		calcActiveRowCount();
	}

	void calcActiveRowCount()
	{
		var iter = getEnumerator();
		while(iter.MoveNext())
		{
			var row = iter.Current.Value as FishRow;
			if(row.active == false)
				continue;
			++m_activeRowCount;
		}
	}

	Dictionary<eSizeType,List<FishRow>> m_sortFishSizeLists = new Dictionary<eSizeType, List<FishRow>>();
	void createSortFishSizeList()
	{
		foreach(eSizeType type in Enum.GetValues(typeof(eSizeType))){
			if(type == eSizeType.None)
				continue;
			m_sortFishSizeLists.Add(type, new List<FishRow>());
		}
		var iter = getEnumerator();
		while(iter.MoveNext())
		{
			var row = iter.Current.Value as FishRow;
			// There is no list for eSizeType.None, so a row with that size type makes the
			// dictionary indexer throw KeyNotFoundException.
			m_sortFishSizeLists[row.eSizeType].Add(row);
		}
	}

	public Dictionary<eSizeType,List<FishRow>>.Enumerator getSortFishSizeListsEnumerator()
	{
		return m_sortFishSizeLists.GetEnumerator();
	}

	/// <summary>
	/// Returns the stored list itself, not a copy; gives null for None or any type with no list.
	/// </summary>
	public List<FishRow> getRowsBySizeType(eSizeType type)
	{
		if(m_sortFishSizeLists.ContainsKey(type))
			return m_sortFishSizeLists[type];
		return null;
	}
}
