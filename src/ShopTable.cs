/*
 * Shop entries: a prefab index, title and description string ids, a price type, and reward,
 * ads-system and in-app ids, with an active flag. The table adds nothing.
 */
using NLib;

public class ShopRow : TableRow
{
	int m_prefabIndex;
	public int prefabIndex{
		get{ return m_prefabIndex; }
	}

	int m_titleId;
	public int titleId{
		get{ return m_titleId; }
	}

	int m_descId;
	public int descId{
		get{ return m_descId; }
	}

	ePriceType m_priceType;
	public ePriceType priceType{
		get{ return m_priceType; }
	}

	int m_rewardId;
	public int rewardId{
		get{ return m_rewardId; }
	}
	
	int m_adsSystemId;
	public int adsSystemId{
		get{ return m_adsSystemId; }
	}
	
	int m_inAppId;
	public int inAppId{
		get{ return m_inAppId; }
	}

	bool m_active;
	public bool active{
		get{ return m_active; }
	}

	public override void parse (string[] cells, ref int i)
	{
		base.parse(cells, ref i);
		m_prefabIndex = toInt(cells, ref i);
		m_titleId = toInt(cells, ref i);
		m_descId = toInt(cells, ref i);
		// The cell is cast to ePriceType without a range check.
		m_priceType =  (ePriceType)toInt(cells, ref i);
		m_rewardId = toInt(cells, ref i);
		m_adsSystemId = toInt(cells, ref i);
		m_inAppId = toInt(cells, ref i);
		// Only a positive cell makes the entry active.
		m_active = 0 < toInt(cells, ref i) ? true : false;
	}
}

public class ShopTable : Table<ShopRow>
{
	public ShopTable()
	{
	}
}
