/*
 * Compact summon display. initialize stores the summon id and looks up the SummonRow, then the
 * FishRow for the fish that row summons. It forwards that fish id to the embedded fish item and
 * shows the fish's localized name. Clicking opens the book window on tab 1, but only while the
 * play scene is current and fishing is idle.
 */
using NLib;
using UnityEngine;
using UnityEngine.UI;

public class UISummonMiniLayoutGroupItem : UILayoutGroupItem
{
    [SerializeField] private Text m_textName = default;
    [SerializeField] private Text m_textRemainTime = default;
    [SerializeField] private Image m_imgTimeGauge = default;
    [SerializeField] private UIFishLayoutGroupItem m_fishLayoutGroupItem = default;
    /// <summary>
    /// Summon table id saved from the create data during initialize.
    /// </summary>
    private int m_summonTableId;
    public UISummonMiniLayoutGroupItem()
    {
    }

    private void Awake()
    {
        NLib.Console.assert(m_textName != null);
        NLib.Console.assert(m_textRemainTime != null);
        NLib.Console.assert(m_imgTimeGauge != null);
        NLib.Console.assert(m_fishLayoutGroupItem != null);
    }

    public override void initialize(UILayoutGroupItemCreateData createData)
    {
        base.initialize(createData);
        
        UISummonMiniLayoutGroupItemCreateData dt = createData as UISummonMiniLayoutGroupItemCreateData;
        m_summonTableId = dt.summonTableId;

        SummonRow summonRow = NonMonoSingleton<GameTableManager>.instance.getRow<SummonRow>(eTable.Summon, m_summonTableId);
        FishRow fishRow = NonMonoSingleton<GameTableManager>.instance.getRow<FishRow>(eTable.Fish, summonRow.summonFishId);

        // The nested fish item is initialized directly with the fish id rather than through a
        // layout group.
        initializeFishLayoutGroupItem(summonRow.summonFishId);

        m_textName.setText(StringHelper.get(fishRow.nameId));
    }
    private void initializeFishLayoutGroupItem(int fishTableId)
    {
        UIFishLayoutGroupItemCreateData createData = new UIFishLayoutGroupItemCreateData();
        
        createData.tableId = fishTableId;
        
        m_fishLayoutGroupItem.initialize(createData);
    }
    public override void onClick()
    {
        base.onClick();

        PlayScene playScene;
        // tryGetCurrentScene must succeed before the state check runs, because the && stops
        // evaluation and playScene is used only on success. Clicks during any non-idle fishing
        // state do nothing.
        if(MonoSingleton<GameSceneManager>.instance.tryGetCurrentScene(eScene.Play, out playScene) && playScene.fishingMgr.getCurStateCase() == FishingStateMachine.eCase.Idle)
        {
            UIBookWindowCreateData createData = new UIBookWindowCreateData();
            createData.tabId = 1;

            MonoSingleton<GameUIManager>.instance.openBookWindow(createData);
        }
    }
}
