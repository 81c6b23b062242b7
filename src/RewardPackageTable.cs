using System.Collections.Generic;
using NLib;

public class RewardPackageRow : TableRow
{
	List<Reward> m_rewardPackage = new List<Reward>();

	public RewardPackageRow()
	{
	}

	/// <summary>
	/// The count cell gives how many id/count pairs follow.
	/// </summary>
	public override void parse(string[] cells, ref int i)
	{
		base.parse(cells, ref i);

		int count = toInt(cells, ref i);
		for(int n =0; n < count; ++n)
			setContent(cells, ref i);
	}

	void setContent(string[] cells, ref int i)
	{
		Reward reward = new Reward();
		int rewardItemId = toInt(cells, ref i);
		int rewardCount = toInt(cells, ref i);
		// A non-positive item id adds no reward; its count cell is read all the same, so later
		// pairs keep their columns.
		if(rewardItemId <=0)
			return;
		reward.rewardItemId = rewardItemId;
		reward.count = rewardCount;
		m_rewardPackage.Add(reward);
	}
	public List<Reward>.Enumerator getPackageEnumerator()
	{
		return m_rewardPackage.GetEnumerator();
	}

	public struct Reward
	{
		public int rewardItemId;
		public int count;
	}
}

public class RewardPackageTable : Table<RewardPackageRow>
{
	public RewardPackageTable()
	{
	}
}
