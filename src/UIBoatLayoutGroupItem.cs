/*
 * Shows one boat from the boat table: its name, its price, and its carry, speed and move stats as
 * numbers and gauges. It switches between locked, owned and equipped looks according to the user's
 * boat data. Its buttons buy the boat for gold or equip an owned boat, and both go through the
 * user's currency and boat data. Results are reported with a toast or the not-enough-gold window.
 */
using UnityEngine;
using UnityEngine.UI;

using NLib;

public class UIBoatLayoutGroupItemCreateData : UILayoutGroupItemCreateData
{
    public int tableId;
}

public class UIBoatLayoutGroupItem : UILayoutGroupItem
{
    [SerializeField]
    private Text m_textName;
    [SerializeField]
    private Text m_textPrice;
    [SerializeField]
    private Button m_btnEquip;
    [SerializeField]
    private Button m_btnBuy;
    [SerializeField]
    private GameObject m_equippedPanel;
    [SerializeField]
    private Image m_imgBoatIcon;
    [SerializeField]
    private GameObject m_defaultBg;
    [SerializeField]
    private GameObject m_objLockImage;
    [Space]
    [SerializeField]
    private Color m_colorIconLock;
    [Space]
    [SerializeField]
    private Text m_textCarry;
    [SerializeField]
    private Text m_textSpeed;
    [SerializeField]
    private Text m_textMove;
    [Space]
    [SerializeField]
    private Text m_textCarryCount;
    [SerializeField]
    private Text m_textSpeedCount;
    [SerializeField]
    private Text m_textMoveCount;
    [Space]
    [SerializeField]
    private Image m_imgCarryGauge;
    [SerializeField]
    private Image m_imgSpeedGauge;
    [SerializeField]
    private Image m_imgMoveGauge;
    [Space]
    [SerializeField]
    private Image m_imgValueBg;
    [SerializeField]
    private Color m_colorEquippedValueBg;
    [SerializeField]
    private Color m_colorUnequippedValueBg;

    private int m_tableId;

    public int tableId
    {
        get
        {
            return m_tableId;
        }
    }

    public override void initialize(UILayoutGroupItemCreateData createData)
    {
        base.initialize(createData);

        Console.assert(m_imgBoatIcon != null);

        Console.assert(m_textCarry != null);
        Console.assert(m_textSpeed != null);
        Console.assert(m_textMove != null);

        Console.assert(m_btnEquip != null);
        Console.assert(m_btnBuy != null);

        Console.assert(m_textCarryCount != null);
        Console.assert(m_textSpeedCount != null);
        Console.assert(m_textMoveCount != null);

        Console.assert(m_imgCarryGauge != null);
        Console.assert(m_imgSpeedGauge != null);
        Console.assert(m_imgMoveGauge != null);

        Console.assert(m_textName != null);
        Console.assert(m_textPrice != null);
        Console.assert(m_equippedPanel != null);
        Console.assert(m_defaultBg != null);

        Console.assert(m_objLockImage != null);

        Console.assert(m_colorEquippedValueBg != null);

        Console.assert(m_imgValueBg != null);

        // refreshData stores the table id and then redraws, so it can be called again later to
        // point this item at another boat.
        refreshData(createData);
    }

    public void refreshData(UILayoutGroupItemCreateData createData)
    {
        var createDataReal = createData as UIBoatLayoutGroupItemCreateData;

        m_tableId = createDataReal.tableId;
        refresh();
    }

    public override void refresh()
    {
        base.refresh();
        if (0 < m_tableId)
        {
            BoatRow boatRow = NonMonoSingleton<GameTableManager>.instance.getRow<BoatRow>((int)eTable.Boat, m_tableId);
            var iconFileName = boatRow.spriteName;
            var iconSprite = MonoSingleton<ResourceManager>.instance.getSprite(iconFileName);
            m_imgBoatIcon.sprite = iconSprite;
            m_imgBoatIcon.SetNativeSize();
            // The boat's carry value is passed as the format argument for the name string.
            m_textName.setText(StringHelper.get(boatRow.nameId, boatRow.carry));
            m_textPrice.setText(boatRow.price.intComma());

            m_textCarry.setText(StringHelper.get(eString.Carry, string.Empty));
            m_textSpeed.setText(StringHelper.get(eString.Speed, string.Empty));
            m_textMove.setText(StringHelper.get(eString.Move, string.Empty));

            m_textCarryCount.setText(boatRow.carry.ToString());
            // Speed and move are truncated for display, so a speed of 2.7 shows as 2, while the
            // gauge below still uses the unrounded value.
            m_textSpeedCount.setText(((int)boatRow.speed).ToString());
            m_textMoveCount.setText(((int)boatRow.move).ToString());

            // Each gauge is the stat divided by its common maximum; for example, a carry of 5 with
            // a BoatMaxCarry of 20 fills a quarter of the gauge.
            m_imgCarryGauge.fillAmount = boatRow.carry / NonMonoSingleton<GameTableManager>.instance.getCommonFloatValue(eCommon.BoatMaxCarry);
            m_imgSpeedGauge.fillAmount = boatRow.speed / NonMonoSingleton<GameTableManager>.instance.getCommonFloatValue(eCommon.BoatMaxSpeed);
            m_imgMoveGauge.fillAmount = boatRow.move / NonMonoSingleton<GameTableManager>.instance.getCommonFloatValue(eCommon.BoatMaxMove);

            // There are three looks. Owned and equipped hides both buttons and shows the equipped
            // panel. Owned but not equipped shows the equip button. Not owned tints the icon and
            // shows the lock image and the buy button.
            if (NonMonoSingleton<User>.instance.userBoat.isAcquired(m_tableId))
            {
                m_imgBoatIcon.color = Color.white;
                m_objLockImage.gameObject.SetActive(false);
                m_btnBuy.gameObject.SetActive(false);
                if (m_tableId == NonMonoSingleton<User>.instance.userBoat.equipId)
                {
                    m_defaultBg.SetActive(false);
                    m_equippedPanel.SetActive(true);
                    m_btnEquip.gameObject.SetActive(false);
                    m_imgValueBg.color = m_colorEquippedValueBg;
                }
                else
                {
                    m_defaultBg.SetActive(true);
                    m_equippedPanel.SetActive(false);
                    m_btnEquip.gameObject.SetActive(true);
                    m_imgValueBg.color = m_colorUnequippedValueBg;
                }
            }
            else
            {
                m_defaultBg.SetActive(true);
                m_equippedPanel.SetActive(false);
                m_btnBuy.gameObject.SetActive(true);
                m_btnEquip.gameObject.SetActive(false);
                m_imgBoatIcon.color = m_colorIconLock;
                m_objLockImage.gameObject.SetActive(true);
                m_imgValueBg.color = m_colorUnequippedValueBg;
            }
        }
        else
        {
            // A table id of 0 or below is logged as an error and leaves the item's current display
            // unchanged.
            Console.error("Unmatched table Id : " + m_tableId);
        }
    }

    public void onEquip()
    {
        // Switching boats is refused while the user carries any fish, and a toast is shown
        // instead.
        if (0 < NonMonoSingleton<User>.instance.userCarry.count)
        {
            MonoSingleton<GameUIManager>.instance.openToastWindow(StringHelper.get(eString.MsgFishnetHasFish));
        }
        else
        {
            NonMonoSingleton<User>.instance.userBoat.equip(m_tableId);
        }
    }

    public void onBuy()
    {
        var boatRow = NonMonoSingleton<GameTableManager>.instance.getRow<BoatRow>((int)eTable.Boat, m_tableId);
        if (NonMonoSingleton<User>.instance.userCurrency.canDecreaseGold(boatRow.price) == true)
        {
            // Gold is taken before the boat is acquired; the toast fills the MsgAcquire string
            // with the Boat string.
            NonMonoSingleton<User>.instance.userCurrency.decreaseGold(boatRow.price);
            NonMonoSingleton<User>.instance.userBoat.acquire(m_tableId);
            MonoSingleton<GameUIManager>.instance.openToastWindow(StringHelper.get(eString.MsgAcquire, StringHelper.get(eString.Boat)));
        }
        else
        {
            // The window receives the gap between price and gold as a positive number; for
            // example, a price of 500 with 320 gold gives 180.
            MonoSingleton<GameUIManager>.instance.openNotEnoughGoldWindow(System.Math.Abs(boatRow.price - NonMonoSingleton<User>.instance.userCurrency.gold));
        }
    }

    public override void onClick()
    {
        base.onClick();
    }
}
