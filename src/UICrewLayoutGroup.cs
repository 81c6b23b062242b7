using NLib;
using System.Collections.Generic;

/// <summary>
/// 코스툼 리스트.
/// </summary>
public class UICrewLayoutGroup : UILayoutGroup
{
	/////////////////////////////////////////////////<Unity Event Function>
	/////////////////////////////////////////////////<Public Function>

	/// <summary>
	/// 초기화.
	/// </summary>
	/// <param name="createData"> 생성 정보. </param>
	public override void initialize(UILayoutGroupCreateData createData)
	{
		base.initialize(createData);

		// One item per crew entry the user holds, keyed by crew table id; acquired state is
		// decided later by each item.
		Dictionary<int, UserCrew.Crew>.Enumerator enumerator = NonMonoSingleton<User>.instance.userCrew.getCrewsEnumerator();
		while (enumerator.MoveNext())
		{
			var c = enumerator.Current;
			UICrewLayoutGroupItemCreateData createItemData = new UICrewLayoutGroupItemCreateData();
			// Only the id is passed; each item reads the crew row and the user's state itself when
			// it refreshes.
			createItemData.tableId = c.Key;
			addItem<UICrewLayoutGroupItem>(createItemData);
		}
	}

	/////////////////////////////////////////////////<Private Function>
}

/// <summary>
/// 코스튬 리스트 생성 정보.
/// </summary>
public class UICrewLayoutGroupItemCreateData : UILayoutGroupItemCreateData
{
	public int tableId;
}
