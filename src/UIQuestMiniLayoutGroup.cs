/*
 * On initialize, adds one mini quest item for each eQuestSlot value, in Enum.GetValues order,
 * except the Hard slot.
 */
using UnityEngine;

public class UIQuestMiniLayoutGroup : UILayoutGroup
{
    //---------------------------------------------------------------------------------------

    public override void initialize(UILayoutGroupCreateData createData)
    {
        base.initialize(createData);
        addItems();
    }

    //---------------------------------------------------------------------------------------

    void addItems()
    {
        var series = System.Enum.GetValues(typeof(eQuestSlot));
        foreach(eQuestSlot eSlot in series)
        {
            // The Hard slot is left out, so this group has one item fewer than the full quest
            // group.
            if(eSlot == eQuestSlot.Hard)
            {
                continue;
            }
            var createData = new UIQuestMiniLayoutGroupItemCreateData();
            createData._eQuestSlot = eSlot;
            addItem<UIQuestMiniLayoutGroupItem>(createData);
        }
    }
}
