/*
 * Builds the fish catalog list and shows the user's catalog progress as "count/max" text. After
 * the base initialize, it adds one fish item for each active row in the fish table, walking the
 * size-grouped lists. Every item is created with ItemType.None, so clicking an item opens the fish
 * info window. Fish that are not in the catalog are drawn dimmed.
 */
using DG.Tweening;
using NLib;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 생선 도감.
/// </summary>
public class UICatalogLayoutGroup : UILayoutGroup
{
	[SerializeField]
	private Text m_textCatalogCount;

	/////////////////////////////////////////////////<Unity Event Function>

	/// <summary>
	/// Awake.
	/// </summary>
	private void Awake()
	{
		Console.assert(m_textCatalogCount != null);
	}

	/////////////////////////////////////////////////<Public Function>

	/// <summary>
	/// 초기화.
	/// </summary>
	/// <param name="createData"> 생성 정보. </param>
	public override void initialize(UILayoutGroupCreateData createData)
	{
		base.initialize(createData);

		// The text is the current catalog count over the maximum, so 12 of 40 entries shows
		// "12/40".
		m_textCatalogCount.setText(string.Format("{0}/{1}", NonMonoSingleton<User>.instance.userCatalog.count, NonMonoSingleton<User>.instance.userCatalog.maxCount));

		addItems();
	}

	/////////////////////////////////////////////////<Private Function>

	/// <summary>
	/// 아이템을 추가한다.
	/// </summary>
	private void addItems()
	{

		// Items appear in the order the enumerator yields size groups, then in each list's own
		// order, so the item count can be smaller than the number of table rows.
		Dictionary<eSizeType, List<FishRow>>.Enumerator rowEnumerator = NonMonoSingleton<GameTableManager>.instance.getTable<FishTable>(eTable.Fish).getSortFishSizeListsEnumerator();
		while (rowEnumerator.MoveNext())
		{
			List<FishRow> list = rowEnumerator.Current.Value;
			for (int i = 0; i < list.Count; i++)
			{
				// 활성화된 피쉬가 아님
				if (list[i].active == false)
					continue;

				UIFishLayoutGroupItemCreateData createData = new UIFishLayoutGroupItemCreateData();
				createData.tableId = list[i].id;
				// ItemType.None with forceActiveIcon left false makes refreshByItemType set alpha
				// 0.5 and refresh paint the icon black for fish missing from the user catalog.
				createData.itemType = UIFishLayoutGroupItem.ItemType.None;
				addItem<UIFishLayoutGroupItem>(createData);
			}
		}
	}
}
