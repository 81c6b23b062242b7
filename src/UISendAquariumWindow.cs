/*
 * Shows one fish's name, price and layout item, and lets the player send it to the aquarium.
 * initialize takes the table id and callback from the create data, fills the texts from the fish
 * table row and passes the same id to the layout item. The send handler runs the stored callback
 * and then closes the window.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class UISendAquariumWindow : UIGameWindow
{
    [SerializeField]
    private UIFishLayoutGroupItem m_fishLayoutGroupItem;

    [SerializeField]
    private Text m_textName;
    [SerializeField]
    private Text m_textPrice;
    [SerializeField]
    private Button m_btnSendAquarium;

    private Action m_sendAquariumCallback;
    private int m_tableId;

    /// <summary>
    /// Asserts that every serialized reference was assigned.
    /// </summary>
    private void Awake()
    {
        NLib.Console.assert((m_fishLayoutGroupItem != null));
        NLib.Console.assert((m_textName != null));
        NLib.Console.assert((m_textPrice != null));
        NLib.Console.assert((m_btnSendAquarium != null));
    }

    public override void initialize(NLib.UIWindowCreateData createData)
    {
        base.initialize(createData);

        var sendAquariumCreateData = createData as UISendAquariumWindowCreateData;
        m_tableId = sendAquariumCreateData.tableId;
        m_sendAquariumCallback = sendAquariumCreateData.sendAquariumCallback;

        var fishRow = NLib.NonMonoSingleton<GameTableManager>.instance.getRow<FishRow>((int)eTable.Fish, m_tableId);
        m_textPrice.setText(fishRow.price.intComma());
        m_textName.setText(StringHelper.get(fishRow.nameId));

        var itemCreateData = new UIFishLayoutGroupItemCreateData();
        itemCreateData.tableId = sendAquariumCreateData.tableId;
        m_fishLayoutGroupItem.initialize(itemCreateData);
    }

    public void onSendAquarium()
    {
        if (m_sendAquariumCallback != null)
        {
            // Disabled first so the button cannot be pressed again before the window closes. With
            // no callback, nothing happens and the window stays open.
            m_btnSendAquarium.interactable = false;
            m_sendAquariumCallback.Invoke();
            onClose();
        }
    }
}
