/*
 * Shows which bait catches a given fish. It looks up the fish's table row by the id in the create
 * data, writes a localized sentence naming the fish, and then fills the bait layout group with one
 * size type above the fish's own, capped at the highest enum index.
 */
using NLib;
using UnityEngine;
using UnityEngine.UI;

public class UIBaitTipWindowCreateData : UIGameWindowCreateData
{
    public int fishTableId;
}

public class UIBaitTipWindow : UIGameWindow
{
    [SerializeField]
    private Text m_desc;
    [SerializeField]
    private UIBaitTipLayoutGroup m_uiBaitTipLayoutGroup;

    private void Awake()
    {
        Console.assert(m_desc != null);
        Console.assert(m_uiBaitTipLayoutGroup != null);
    }

    public override void initialize(UIWindowCreateData createData)
    {
        base.initialize(createData);

        // The create data must be a UIBaitTipWindowCreateData. Otherwise "as" yields null and the
        // next line throws.
        var uiBaitTipWindowCreateData = createData as UIBaitTipWindowCreateData;

        var fishRow = GameTableManager.instance.getRow<FishRow>((int)eTable.Fish, uiBaitTipWindowCreateData.fishTableId);
        m_desc.setText(string.Format(StringHelper.get(eString.UseBaitToCaughtFish, StringHelper.get(fishRow.nameId))));

        var uiBaitTipLayoutGroupCreateData = new UIBaitTipLayoutGroupCreateData();

        // This is the last index of the enum's value array, which is the value count minus one.
        // With four values it is 3.
        int maxValue = System.Enum.GetValues(typeof(eSizeType)).GetUpperBound(0);

        // The size goes up by one but never passes maxValue. With maxValue 3, a fish of size 1
        // gets 2 and a fish of size 3 stays at 3.
        if (fishRow.eSizeType < (eSizeType)maxValue)
        {
            uiBaitTipLayoutGroupCreateData.sizeType = fishRow.eSizeType + 1;
        }
        else
        {
            uiBaitTipLayoutGroupCreateData.sizeType = (eSizeType)maxValue;
        }

        m_uiBaitTipLayoutGroup.initialize(uiBaitTipLayoutGroupCreateData);
    }
}
