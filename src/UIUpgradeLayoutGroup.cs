/*
 * Builds the upgrade list with one item per eUpgradeType value. Values come in the order
 * Enum.GetValues returns them, which is ascending by underlying value, so adding an enum member
 * adds an item.
 */
using NLib;
using System;
using System.Runtime.CompilerServices;

public class UIUpgradeLayoutGroup : UILayoutGroup
{
    public UIUpgradeLayoutGroup()
    {
    }

    public override void initialize(UILayoutGroupCreateData createData)
    {
        base.initialize(createData);

        foreach (UIUpgradeLayoutGroupItem.eUpgradeType type in Enum.GetValues(typeof(UIUpgradeLayoutGroupItem.eUpgradeType)))
        {
            UIUpgradeLayoutGroupItemCreateData dt = new UIUpgradeLayoutGroupItemCreateData();
            dt.type = type;

            addItem<UIUpgradeLayoutGroupItem>(dt);
        }
    }
}
