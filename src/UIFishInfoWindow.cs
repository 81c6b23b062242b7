/*
 * Fills a fish detail window from the fish table row that the create data's tableId selects. The
 * row supplies the price, the localized name and description, one mini-map item for each habitat
 * map id, and the id for the fish item display. initialize calls base.initialize first, so
 * UIGameWindow's fade, blur and main-panel setup happens before the content is filled in.
 */
using DG.Tweening;
using NLib;
using UnityEngine;
using UnityEngine.UI;

public class UIFishInfoWindow : UIGameWindow
{
	[SerializeField]
	UIFishLayoutGroupItem m_fishLayoutGroupItem;
	[SerializeField]
	UILayoutGroup m_mapMiniLayoutGroup;
	[SerializeField]
	Text m_textName;
	[SerializeField]
	Text m_textDesc;
	[SerializeField]
	Text m_textPrice;

	int m_tableId;

	void Awake()
	{
		NLib.Console.assert(m_fishLayoutGroupItem != null);
		NLib.Console.assert(m_mapMiniLayoutGroup != null);
		NLib.Console.assert(m_textName != null);
		NLib.Console.assert(m_textDesc != null);
		NLib.Console.assert(m_textPrice != null);
	}

	public override void initialize(UIWindowCreateData createData)
	{
		base.initialize(createData);
		// createData must be a UIFishInfoWindowCreateData, because data is dereferenced on the
		// next line.
		var data = createData as UIFishInfoWindowCreateData;
		m_tableId = data.tableId;
		var row = NonMonoSingleton<GameTableManager>.instance.getRow<FishRow>((int)eTable.Fish, m_tableId);
		m_textPrice.setText(row.price.intComma());
		m_textName.setText(StringHelper.get(row.nameId));
		m_textDesc.setText(StringHelper.get(row.descId));
		// The mini-map group is initialized before any item is added to it.
		m_mapMiniLayoutGroup.initialize(new UILayoutGroupCreateData());
		var habitatMapIds = row.getHabitatMapIdsEnumerator();
		// Each habitat map id adds one mini-map item, so a fish with no habitat ids leaves the
		// group empty.
		while (habitatMapIds.MoveNext())
		{
			var itemData = new UIMapMiniLayoutGroupItemCreateData();
			itemData.mapTableId = habitatMapIds.Current;
			m_mapMiniLayoutGroup.addItem<UIMapMiniLayoutGroupItem>(itemData);
		}
		var fishItemData = new UIFishLayoutGroupItemCreateData();
		fishItemData.tableId = data.tableId;
		m_fishLayoutGroupItem.initialize(fishItemData);
	}
}
