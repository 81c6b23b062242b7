/*
 * On initialize, adds one quest item for each eQuestSlot value, in the order Enum.GetValues
 * returns them, which is sorted by underlying value.
 */
using UnityEngine;

public class UIQuestLayoutGroup : UILayoutGroup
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
        // A slot added to the enum gets an item here automatically.
        var eQuestSlots = System.Enum.GetValues(typeof(eQuestSlot));
        foreach(eQuestSlot eQuestSlot in eQuestSlots)
        {
            var createData = new UIQuestLayoutGroupItemCreateData();
            createData._eQuestSlot = eQuestSlot;
            addItem<UIQuestLayoutGroupItem>(createData);
        }
    }
}
