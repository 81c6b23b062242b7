/*
 * Fills the shop list from the Shop table. It walks every row and adds one UIShopLayoutGroupItem
 * for each row marked active. The row id and the prefab index are passed through create data, so
 * each entry can pick its own prefab.
 */
using NLib;

public class UIShopLayoutGroup : UILayoutGroup
{
    public override void initialize(UILayoutGroupCreateData createData)
    {
        base.initialize(createData);

        // Items are added only after the base group has been initialized.
        addItems();
    }

    private void addItems()
    {
        var enumerator = NonMonoSingleton<GameTableManager>.instance.getTable<ShopTable>(eTable.Shop).getEnumerator();
        while (enumerator.MoveNext())
        {
            ShopRow shopRow = enumerator.Current.Value as ShopRow;
            
            // Inactive rows are skipped entirely and never get an item, so toggling active needs a
            // rebuild to take effect.
            if(shopRow.active)
            {
                UIShopLayoutGroupItemCreateData createData = new UIShopLayoutGroupItemCreateData();
                createData.tableId = shopRow.id;
                createData.itemPrefabIndex = shopRow.prefabIndex;
                
                addItem<UIShopLayoutGroupItem>(createData);
            }
        }
    }
}
