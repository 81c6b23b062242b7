using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Asks to sell one aquarium fish: shows it with its price (crew gold bonus included, as the sale
/// pays it); Sell runs the caller's yesCallback, which does the sale.
/// </summary>
public class UISellWindow : UIGameWindow
{
    [SerializeField]
    private UIFishLayoutGroupItem m_fishLayoutGroupItem;

    [SerializeField]
    private Text m_textName;
    [SerializeField]
    private Text m_textPrice;
    [SerializeField]
    private Button m_btnSell;

    private Action m_yesCallback;

    private void Awake()
    {
        NLib.Console.assert((m_fishLayoutGroupItem != null));
        NLib.Console.assert((m_textName != null));
        NLib.Console.assert((m_textPrice != null));
        NLib.Console.assert((m_btnSell != null));
    }

    public override void initialize(NLib.UIWindowCreateData createData)
    {
        base.initialize(createData);

        var sellCreateData = createData as UISellWindowCreateData;
        m_yesCallback = sellCreateData.yesCallback;

        var fishRow = NLib.NonMonoSingleton<GameTableManager>.instance.getRow<FishRow>((int)eTable.Fish, sellCreateData.tableId);
        var crewRow = NLib.NonMonoSingleton<GameTableManager>.instance.getRow<CrewRow>((int)eTable.Crew, NLib.NonMonoSingleton<User>.instance.userCrew.equipId);
        int price = (int)(fishRow.price + fishRow.price * crewRow.goldBonusRate);
        m_textPrice.setText(price.intComma());
        m_textName.setText(StringHelper.get(fishRow.nameId));

        var itemCreateData = new UIFishLayoutGroupItemCreateData();
        itemCreateData.tableId = sellCreateData.tableId;
        m_fishLayoutGroupItem.initialize(itemCreateData);
    }

    public void onSell()
    {
        if (m_yesCallback != null)
        {
            // Disabled first so a second tap cannot sell the same fish twice before the window closes.
            m_btnSell.interactable = false;
            m_yesCallback.Invoke();
            onClose();
        }
    }
}
