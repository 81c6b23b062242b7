/*
 * Reward definitions: a reward type, a count range, an option item id, a reward package id and a
 * sprite name. rewardPackageId refers to a row of the reward package table. RewardTable adds
 * nothing to the base table.
 */
using NLib;

public class RewardRow : TableRow
{
	eRewardType m_rewardType;
	public eRewardType rewardType{
		get{ return m_rewardType; }
	}

	int m_minCount;
	public int minCount{
		get{ return m_minCount; }
	}

	int m_maxCount;
	public int maxCount{
		get{ return m_maxCount; }
	}

	int m_optionItemId;
	public int optionItemId{
		get{ return m_optionItemId; }
	}

	int m_rewardPackageId;
	public int rewardPackageId{
		get{ return m_rewardPackageId; }
	}

	string m_spriteName;
	public string spriteName{
		get{ return m_spriteName; }
	}

	public override void parse (string[] cells, ref int i)
	{
		base.parse (cells, ref i);
		// The int cell is cast to eRewardType without a range check.
		m_rewardType = (eRewardType)toInt(cells, ref i);
		// The min and max counts are stored as read; nothing here orders or checks them.
		m_minCount = toInt(cells, ref i);
		m_maxCount = toInt(cells, ref i);
		m_optionItemId = toInt(cells, ref i);
		m_rewardPackageId = toInt(cells, ref i);
		m_spriteName = toString(cells, ref i);
	}
}

public class RewardTable : Table<RewardRow>
{
	public RewardTable()
	{
	}
}
