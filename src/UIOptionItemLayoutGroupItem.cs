/*
 * Shows one option item, with its name, description, price, icon and owned count, plus a buy
 * button, an equip button or an equipped panel. initialize and refreshData set the table id and
 * call refresh. onEquip and onUnequip read the item's ability type from its OptionItem row and
 * pass it to the user's option item data. onBuy checks gold, then spends it, acquires the item and
 * equips it; a BaitGrade purchase first needs a yes/no confirmation. None of the handlers call
 * refresh.
 */
using UnityEngine;
using UnityEngine.UI;
using NLib;
using System;
using Console = NLib.Console;

//---------------------------------------------------------------------------------------

public class UIOptionItemLayoutGroupItemCreateData : UILayoutGroupItemCreateData
{
    //---------------------------------------------------------------------------------------

    public int tableId;
}

//---------------------------------------------------------------------------------------

public class UIOptionItemLayoutGroupItem : UILayoutGroupItem
{
    //---------------------------------------------------------------------------------------

    [SerializeField]
    private Image m_imgItemIcon = null;

    [SerializeField]
    private Text m_textCount = null;

    [SerializeField]
    private Text m_textName = null;

    [SerializeField]
    private Text m_textDesc = null;

    [SerializeField]
    private Button m_btnEquip = null;

    [SerializeField]
    private Button m_btnBuy = null;

    [SerializeField]
    private Text m_textPrice = null;

    [SerializeField]
    private Image m_imgDefaultPanel = null;

    [SerializeField]
    private GameObject m_objEquippedPanel = null;

    //---------------------------------------------------------------------------------------

    int m_tableId;

    //---------------------------------------------------------------------------------------

    public int tableId
    {
        get { return m_tableId; }
    }

    //---------------------------------------------------------------------------------------

    void Awake()
    {
        Console.assert(m_imgItemIcon != null);
        Console.assert(m_textCount != null);
        Console.assert(m_btnEquip != null);
        Console.assert(m_btnBuy != null);
        Console.assert(m_textName != null);
        Console.assert(m_textPrice != null);
        Console.assert(m_textDesc != null);
        Console.assert(m_imgDefaultPanel != null);
        Console.assert(m_objEquippedPanel != null);
    }

    //---------------------------------------------------------------------------------------

    public override void initialize(UILayoutGroupItemCreateData createData)
    {
        base.initialize(createData);
        var optionItemCreateData = createData as UIOptionItemLayoutGroupItemCreateData;
        m_tableId = optionItemCreateData.tableId;
        refresh();
    }

    //---------------------------------------------------------------------------------------

    public void refreshData(int tableId)
    {
        m_tableId = tableId;
        refresh();
    }

    //---------------------------------------------------------------------------------------

    public override void refresh()
    {
        // Every refresh first hides both buttons and the equipped panel and re-enables the default
        // image, so no state from a previous table id is left behind.
        base.refresh();
        m_btnBuy.gameObject.SetActive(false);
        m_btnEquip.gameObject.SetActive(false);
        m_objEquippedPanel.gameObject.SetActive(false);
        m_imgDefaultPanel.enabled = true;

        if(0 < m_tableId)
        {
            var row = GameTableManager.instance.getRow<OptionItemRow>((int)eTable.OptionItem, m_tableId);
            m_textPrice.setText(row.price.intComma());
            m_textName.setText(StringHelper.get(row.nameId));
            // For BaitGuard and HideBait, the row's abilityValue is cast to int and passed as a
            // format argument to the description string; other types use the description as it is.
            if(row.eAbilityType == eAbilityType.BaitGuard || row.eAbilityType == eAbilityType.HideBait)
            {
                m_textDesc.setText(StringHelper.get(row.descId, (int)row.abilityValue));
            }
            else
            {
                m_textDesc.setText(StringHelper.get(row.descId));
            }
            m_imgItemIcon.sprite = ResourceManager.instance.getSprite(row.spriteName);
            // The count text shows the owned count even when it is zero.
            m_textCount.setText(User.instance.userOptionItem.getCount(m_tableId).ToString());

            // An item that is owned and equipped shows the equipped panel and turns off the
            // default panel image; one owned but not equipped shows the equip button. An item not
            // owned shows the buy button.
            if(0 < User.instance.userOptionItem.getCount(m_tableId))
            {
                if(User.instance.userOptionItem.isEquip(m_tableId))
                {
                    m_objEquippedPanel.gameObject.SetActive(true);
                    m_imgDefaultPanel.enabled = false;
                }
                else
                {
                    m_btnEquip.gameObject.SetActive(true);
                }
            }
            else
            {
                m_btnBuy.gameObject.SetActive(true);
            }
        }
    }

    //---------------------------------------------------------------------------------------

    public void onEquip()
    {
        var row = GameTableManager.instance.getRow<OptionItemRow>((int)eTable.OptionItem, m_tableId);
        // Only the table id and its row's ability type are passed; the equip rules themselves live
        // in the user data.
        User.instance.userOptionItem.equip(row.eAbilityType, m_tableId);
    }

    //---------------------------------------------------------------------------------------

    public void onUnequip()
    {
        var row = GameTableManager.instance.getRow<OptionItemRow>((int)eTable.OptionItem, m_tableId);
        // Unequip passes only the ability type, not this item's id.
        User.instance.userOptionItem.unequip(row.eAbilityType);
    }

    //---------------------------------------------------------------------------------------

    public void onBuy()
    {
        var row = GameTableManager.instance.getRow<OptionItemRow>((int)eTable.OptionItem, m_tableId);
        var price = row.price;
        // Gold is checked before any confirmation; the shortfall path below never spends gold.
        if(User.instance.userCurrency.canDecreaseGold(price))
        {
            // A BaitGrade purchase vibrates and asks for confirmation with the ChangeEquipped
            // text; every other type buys and equips at once, with the same steps.
            if(row.eAbilityType == eAbilityType.BaitGrade)
            {
                VibrationManager.triggerWarning();
                GameMsgManager.instance.addMsg(new MsgYesNoMessageWindow(StringHelper.get(eString.ChangeEquipped), () =>
                {
                    // The order is spend gold, acquire, show the toast, then equip, so equip runs
                    // on an item the user already owns.
                    User.instance.userCurrency.decreaseGold(price);
                    User.instance.userOptionItem.acquire(m_tableId);
                    GameUIManager.instance.openToastWindow(StringHelper.get(eString.MsgEquip, StringHelper.get(row.nameId)));
                    onEquip();
                }));
            }
            else
            {
                User.instance.userCurrency.decreaseGold(price);
                User.instance.userOptionItem.acquire(m_tableId);
                GameUIManager.instance.openToastWindow(StringHelper.get(eString.MsgEquip, StringHelper.get(row.nameId)));
                onEquip();
            }
        }
        else
        {
            // Shows the shortfall: for example, a price of 500 with 320 gold gives Math.Abs(500 -
            // 320) = 180.
            GameUIManager.instance.openNotEnoughGoldWindow(Math.Abs(price - User.instance.userCurrency.gold));
        }
    }
    
    //---------------------------------------------------------------------------------------

    protected override void Dispose(bool disposing)
    {
        if(disposing)
        {
            // The base dispose runs only on the disposing path.
            base.Dispose(disposing);
        }
    }
}
