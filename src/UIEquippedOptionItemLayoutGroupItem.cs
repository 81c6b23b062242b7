/*
 * Pairs the create data for one equipped option item, which holds an ability type and a table id,
 * with the view that shows that item's icon. initialize copies both values from the create data.
 * refreshData replaces only the table id, and both then call refresh. refresh looks up the
 * OptionItem row and shows its sprite when the id is positive, and hides the icon otherwise. A
 * click opens the box menu window.
 */
using UnityEngine;
using UnityEngine.UI;
using NLib;

//---------------------------------------------------------------------------------------

public class UIEquippedOptionItemLayoutGroupItemCreateData : UILayoutGroupItemCreateData
{
    //---------------------------------------------------------------------------------------

    public eAbilityType type;
    /// <summary>
    /// A value of zero or below means no item, and refresh then hides the icon.
    /// </summary>
    public int tableId;
}

//---------------------------------------------------------------------------------------

public class UIEquippedOptionItemLayoutGroupItem : UILayoutGroupItem
{
    //---------------------------------------------------------------------------------------

    [SerializeField]
    private Image m_imgItemIcon = null;

    [SerializeField]
    private Image m_imgCount = null;

    //---------------------------------------------------------------------------------------

    int m_tableId;

    //---------------------------------------------------------------------------------------

    eAbilityType m_type;

    //---------------------------------------------------------------------------------------

    public eAbilityType type
    {
        get { return m_type; }
    }

    //---------------------------------------------------------------------------------------

    public int tableId
    {
        get { return m_tableId; }
    }

    //---------------------------------------------------------------------------------------

    void Awake()
    {
        // Both serialized images must be assigned in the inspector; the asserts report a missing
        // one when the object wakes.
        Console.assert(m_imgItemIcon != null);
        Console.assert(m_imgCount != null);
    }

    //---------------------------------------------------------------------------------------

    public override void initialize(UILayoutGroupItemCreateData createData)
    {
        base.initialize(createData);
        // The create data must be this subclass: the cast yields null for any other type, and the
        // next line reads it.
        var optionItemCreateData = createData as UIEquippedOptionItemLayoutGroupItemCreateData;
        m_tableId = optionItemCreateData.tableId;
        m_type = optionItemCreateData.type;
        refresh();
    }

    //---------------------------------------------------------------------------------------

    public void refreshData(int tableId)
    {
        // The ability type set in initialize is kept; only the shown item changes.
        m_tableId = tableId;
        refresh();
    }

    //---------------------------------------------------------------------------------------

    public override void refresh()
    {
        base.refresh();

        // For example, a tableId of 0 hides the icon, while a tableId of 5 loads OptionItem row 5
        // and shows that row's sprite.
        if(0 < m_tableId)
        {
            var row = GameTableManager.instance.getRow<OptionItemRow>((int)eTable.OptionItem, m_tableId);
            m_imgItemIcon.sprite = ResourceManager.instance.getSprite(row.spriteName);
            m_imgItemIcon.gameObject.SetActive(true);
        }
        else
        {
            m_imgItemIcon.gameObject.SetActive(false);
        }
    }

    //---------------------------------------------------------------------------------------

    public override void onClick()
    {
        base.onClick();

        // The window is opened with a default create data; nothing about this item is passed to
        // it.
        var createData = new UIBoxMenuWindowCreateData();
        GameUIManager.instance.openBoxMenuWindow(createData);
    }
}
