/*
 * Builds one child item for each option item the user has equipped. Each child gets the entry's
 * key as its ability type and the entry's value as its table id. The two lookups scan the children
 * in order and return the first match, or null if none matches.
 */
using UnityEngine;

public class UIEquippedOptionItemLayoutGroup : UILayoutGroup
{
    //---------------------------------------------------------------------------------------

    public override void initialize(UILayoutGroupCreateData createData)
    {
        base.initialize(createData);
        // The equips enumerator yields key/value pairs, read here as ability type and table id.
        var enumerator = User.instance.userOptionItem.getEquipsEnumerator();
        while (enumerator.MoveNext())
        {
            var itemCreateData = new UIEquippedOptionItemLayoutGroupItemCreateData();
            itemCreateData.type = enumerator.Current.Key;
            itemCreateData.tableId = enumerator.Current.Value;
            addItem<UIEquippedOptionItemLayoutGroupItem>(itemCreateData);
        }
    }

    //---------------------------------------------------------------------------------------

    public UIEquippedOptionItemLayoutGroupItem getItemByTableId(int tableId)
    {
        var enumerator = getEnumerator();
        while (enumerator.MoveNext())
        {
            var item = enumerator.Current as UIEquippedOptionItemLayoutGroupItem;
            // The first child whose table id matches is returned, so if two children share an id,
            // the one added earlier wins.
            if (item.tableId == tableId)
            {
                return item;
            }
        }
        return null;
    }

    //---------------------------------------------------------------------------------------

    public UIEquippedOptionItemLayoutGroupItem getItemByType(eAbilityType type)
    {
        var enumerator = getEnumerator();
        while (enumerator.MoveNext())
        {
            var item = enumerator.Current as UIEquippedOptionItemLayoutGroupItem;
            // Same linear scan as getItemByTableId, but it compares the ability type the child was
            // created with.
            if(item.type == type)
            {
                return item;
            }
        }
        return null;
    }
    
}
