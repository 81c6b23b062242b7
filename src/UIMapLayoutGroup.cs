using NLib;
using System.Collections.Generic;

/// <summary>
/// 맵 도감.
/// </summary>
public class UIMapLayoutGroup : UILayoutGroup
{
	/////////////////////////////////////////////////<Public Functions>

	/// <summary>
	/// 초기화.
	/// </summary>
	/// <param name="createData"> 생성 정보. </param>
	public override void initialize(UILayoutGroupCreateData createData)
	{
		base.initialize(createData);

		addItems();
	}

	/////////////////////////////////////////////////<Private Functions>

	/// <summary>
	/// 아이템 추가.
	/// </summary>
	private void addItems()
	{
		// Every map row is listed, with no active filter, in the order the table's enumerator
		// gives.
		Dictionary<int, NLib.TableRow>.Enumerator enumerator = NonMonoSingleton<GameTableManager>.instance.getTable<MapTable>(eTable.Map).getEnumerator();
		while(enumerator.MoveNext())
		{
			// The as cast gives null for a row that is not a MapRow, and that null is passed to
			// the item.
			MapRow mapRow = enumerator.Current.Value as MapRow;
			UIMapLayoutGroupItemCreateData createData = new UIMapLayoutGroupItemCreateData();
			createData.mapRow = mapRow;
			addItem<UIMapLayoutGroupItem>(createData);
		}
	}
}

/// <summary>
/// 맵 리스트 생성 정보.
/// </summary>
public class UIMapLayoutGroupItemCreateData : UILayoutGroupItemCreateData
{
	public MapRow mapRow;
}
