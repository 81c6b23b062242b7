/*
 * Layout group that shows a single summon entry, plus the create data carrying that entry's summon
 * table id.
 */
using NLib;
public class UISummonMiniLayoutGroup : UILayoutGroup
{
    public UISummonMiniLayoutGroup()
    {
    }
    
    public override void initialize(UILayoutGroupCreateData createData)
    {
        base.initialize(createData);
    }

    public void addItem(int summonTableId)
    {
        // Returns early once an item exists, so the group holds at most one entry and later ids
        // are ignored.
        if (0 < itemCount) return;

        UISummonMiniLayoutGroupItemCreateData createData = new UISummonMiniLayoutGroupItemCreateData();
        createData.summonTableId = summonTableId;

        addItem<UISummonMiniLayoutGroupItem>(createData);
    }
}

public class UISummonMiniLayoutGroupItemCreateData : UILayoutGroupItemCreateData
{
    /// <summary>
    /// Summon table row id, copied into the item during initialize.
    /// </summary>
    public int summonTableId;
}
