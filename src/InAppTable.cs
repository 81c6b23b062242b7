/*
 * In-app purchase rows, with table lookups by product id. Each row parses a Google and an Apple
 * product id, but productId exposes only the Google one, so both lookups match on that.
 */
using System.Collections.Generic;
using NLib;

public class InAppRow : TableRow
{
	string m_googleProductId;
	string m_appleProductId;

	int m_rewardId;
	public int rewardId{
		get{ return m_rewardId; }
	}

	bool m_onlyOnce;
	public bool onlyOnce{
		get{ return m_onlyOnce; }
	}

	public string productId
	{
		get{ return m_googleProductId; }
	}

	public override void parse (string[] cells, ref int i)
	{
		base.parse (cells, ref i);

		m_googleProductId = toString(cells, ref i);
		m_appleProductId = toString(cells, ref i);
		m_rewardId = toInt(cells, ref i);
		// onlyOnce is true only when the cell is exactly 1; any other number gives false.
		m_onlyOnce = toInt(cells, ref i) == 1 ? true : false;
	}
}

public class InAppTable : Table<InAppRow>
{
	public InAppTable()
	{
	}

	/// <summary>
	/// One entry per row in the base table's enumeration order; duplicate ids are kept.
	/// </summary>
	public List<string> getAllProductIds()
	{
		var lists = new List<string>();
		var iter = getEnumerator();
		while(iter.MoveNext())
		{
			var row = iter.Current.Value as InAppRow;
			lists.Add(row.productId);
		}
		return lists;
	}
	
	/// <summary>
	/// Linear scan that returns the first row whose product id matches, or null if none does;
	/// string.Equals also accepts null.
	/// </summary>
	public InAppRow getRowByProductId(string productId)
	{
		var iter = getEnumerator();
		while(iter.MoveNext())
		{
			var row = iter.Current.Value as InAppRow;
			if(string.Equals(productId, row.productId))
				return row;
		}
		return null;
	}
}
