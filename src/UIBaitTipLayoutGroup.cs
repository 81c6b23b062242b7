/*
 * Lists every active fish of one size type as non-clickable items with their icons forced on.
 */
using NLib;
using UnityEngine;

public class UIBaitTipLayoutGroupCreateData : UILayoutGroupCreateData
{
	public eSizeType sizeType;
}

public class UIBaitTipLayoutGroup : UILayoutGroup
{
	public override void initialize( UILayoutGroupCreateData createData )
	{
		base.initialize( createData );

		var realData = createData as UIBaitTipLayoutGroupCreateData;

        addItems(realData.sizeType);
	}

	private void addItems( eSizeType sizeType )
	{
		var fishRows = NonMonoSingleton<GameTableManager>.instance.getTable<FishTable>( (int)eTable.Fish ).getRowsBySizeType(sizeType);

		for( int i = 0; i < fishRows.Count; ++i )
		{
			// Inactive fish rows are skipped, so the list can be shorter than the rows returned
			// for the size type.
			if( false == fishRows[ i ].active )
				continue;

			UIFishLayoutGroupItemCreateData createData = new UIFishLayoutGroupItemCreateData();
			createData.tableId = fishRows[i].id;
            createData.itemType = UIFishLayoutGroupItem.ItemType.None;
            createData.forceActiveIcon = true;
            var item = addItem<UIFishLayoutGroupItem>(createData);
            item.canClick = false;
		}
	}
}
