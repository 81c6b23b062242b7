/*
 * Sorts the user's owned option items into three inspector-assigned child layout groups by the
 * ability type in each item's OptionItem row: BaitGuard, HideBait and BaitGrade (the hook group).
 * Items of any other type, Fish included, get no view. Lookup, refresh and dispose calls are sent
 * to the child groups by type, or to all three.
 */
using UnityEngine;
using System.Collections.Generic;
using NLib;

//---------------------------------------------------------------------------------------

public class UIOptionItemLayoutGroup : UILayoutGroup
{
    /// <summary>
    /// These three public serialized groups must be assigned in the inspector; Awake asserts each
    /// one.
    /// </summary>
    [SerializeField]
    public UILayoutGroup m_uiBaitGuardLayoutGroup = null;

    [SerializeField]
    public UILayoutGroup m_uiHideBaitLayoutGroup = null;

    [SerializeField]
    public UILayoutGroup m_uiHookLayoutGroup = null;

    //---------------------------------------------------------------------------------------

    void Awake()
    {
        Console.assert(m_uiBaitGuardLayoutGroup != null);
        Console.assert(m_uiHideBaitLayoutGroup != null);
        Console.assert(m_uiHookLayoutGroup != null);
    }

    //---------------------------------------------------------------------------------------

    public override void initialize(UILayoutGroupCreateData createData)
    {
        base.initialize(createData);
        // Only the key, the table id, is read from each owned-item entry.
        var optionItemEnumerator = User.instance.userOptionItem.getItemsEnumerator();
        
        while(optionItemEnumerator.MoveNext())
        {
            var itemCreateData = new UIOptionItemLayoutGroupItemCreateData();
            var tableId = optionItemEnumerator.Current.Key;
            // The create data is built before the type is known; for a type with no group it is
            // simply dropped.
            itemCreateData.tableId = tableId;

            var optionItemRow = GameTableManager.instance.getRow<OptionItemRow>((int)eTable.OptionItem, tableId);

            if(optionItemRow.eAbilityType == eAbilityType.BaitGuard)
            {
                m_uiBaitGuardLayoutGroup.addItem<UIOptionItemLayoutGroupItem>(itemCreateData);
            }
            else if(optionItemRow.eAbilityType == eAbilityType.HideBait)
            {
                m_uiHideBaitLayoutGroup.addItem<UIOptionItemLayoutGroupItem>(itemCreateData);
            }
            else if(optionItemRow.eAbilityType == eAbilityType.BaitGrade)
            {
                m_uiHookLayoutGroup.addItem<UIOptionItemLayoutGroupItem>(itemCreateData);
            }
            else if(optionItemRow.eAbilityType == eAbilityType.Fish)
            {
            }
        }
    }

    //---------------------------------------------------------------------------------------

    public UIOptionItemLayoutGroupItem getItemByTableId(eAbilityType type, int tableId)
    {
        // Starts as the enumerator of an empty list, so the loop below runs zero times unless a
        // branch replaces it.
        var enumerator = new List<UILayoutGroupItem>().GetEnumerator();

        // Only BaitGuard, HideBait and BaitGrade pick a child group to search. The search is by
        // table id within that group; any other type finds nothing and returns null.
        if(type == eAbilityType.BaitGuard)
        {
            enumerator = m_uiBaitGuardLayoutGroup.getEnumerator();
        }
        else if(type == eAbilityType.HideBait)
        {
            enumerator = m_uiHideBaitLayoutGroup.getEnumerator();
        }
        else if(type == eAbilityType.BaitGrade)
        {
            enumerator = m_uiHookLayoutGroup.getEnumerator();
        }
        else if(type == eAbilityType.Fish)
        {

        }

            // Each child in the chosen group is cast to the option item type, and the first one
            // whose table id matches is returned.
            while (enumerator.MoveNext())
            {
                var item = enumerator.Current as UIOptionItemLayoutGroupItem;
                if (item.tableId == tableId)
                {
                    return item;
                }
            }
        
        return null;
    }

    //---------------------------------------------------------------------------------------

    public override void refresh()
    {
        // Refreshes the three child groups in a fixed order; base refresh is not called here.
        m_uiBaitGuardLayoutGroup.refresh();
        m_uiHideBaitLayoutGroup.refresh();
        m_uiHookLayoutGroup.refresh();
    }
    
    //---------------------------------------------------------------------------------------

    public void refresh(eAbilityType type)
    {
        // Fish, and any type not listed here, refresh nothing.
        if(type == eAbilityType.BaitGuard)
        {
            m_uiBaitGuardLayoutGroup.refresh();
        }
        else if(type == eAbilityType.HideBait)
        {
            m_uiHideBaitLayoutGroup.refresh();
        }
        else if(type == eAbilityType.Fish)
        {
            
        }
        else if(type == eAbilityType.BaitGrade)
        {
            m_uiHookLayoutGroup.refresh();
        }
    }

    //---------------------------------------------------------------------------------------

    protected override void Dispose(bool disposing)
    {
        // The child groups are disposed only on the disposing path; a call with false does nothing
        // here.
        if(disposing)
        {
            m_uiBaitGuardLayoutGroup.Dispose();
            m_uiHideBaitLayoutGroup.Dispose();
            m_uiHookLayoutGroup.Dispose();
        }
    }
}
