/*
 * Pairs create data holding a quest slot with a compact quest view for that slot. The view shows
 * the quest name, either an in-progress mark or a complete mark, and an embedded fish layout group
 * in Quest mode for the same slot. initialize sets up the fish group and then calls refreshByData.
 * refresh redoes the marks and name and then refreshes the fish group. A click opens the book
 * window on tab 0, but only while the play scene is current and fishing is idle.
 */
using UnityEngine;
using UnityEngine.UI;
using NLib;

//---------------------------------------------------------------------------------------

public class UIQuestMiniLayoutGroupItemCreateData : UILayoutGroupItemCreateData
{
    //---------------------------------------------------------------------------------------

    public eQuestSlot _eQuestSlot;
}

//---------------------------------------------------------------------------------------

public class UIQuestMiniLayoutGroupItem : UILayoutGroupItem
{
    //---------------------------------------------------------------------------------------

    [SerializeField]
    private Text m_textQuestName = null;

    [SerializeField]
    private UIFishLayoutGroup m_uiFishLayoutGroup = null;

    [SerializeField]
    private GameObject m_objQuestMark = null;

    [SerializeField]
    private GameObject m_objQuestCompleteMark = null;

    //---------------------------------------------------------------------------------------

    eQuestSlot m_eQuestSlot;

    //---------------------------------------------------------------------------------------

    void Awake()
    {
        Console.assert(m_textQuestName != null);
        Console.assert(m_uiFishLayoutGroup != null);
        Console.assert(m_objQuestMark != null);
        Console.assert(m_objQuestCompleteMark != null);
    }

    //---------------------------------------------------------------------------------------


    public override void initialize(UILayoutGroupItemCreateData createData)
    {
        base.initialize(createData);
        var uiQuestMiniLayoutGroupItemCreateData = createData as UIQuestMiniLayoutGroupItemCreateData;
        // The slot is kept so that later refresh calls can reread that slot's quest state.
        m_eQuestSlot = uiQuestMiniLayoutGroupItemCreateData._eQuestSlot;

        var layoutGroupCreateData = new UIFishLayoutGroupCreateData();
        layoutGroupCreateData.type = UIFishLayoutGroup.eType.Quest;
        // The fish group gets the same slot, so it follows the quest shown by this item.
        layoutGroupCreateData._eQuestSlot = uiQuestMiniLayoutGroupItemCreateData._eQuestSlot;
        m_uiFishLayoutGroup.initialize(layoutGroupCreateData);

        refreshByData(m_eQuestSlot);
    }

    //---------------------------------------------------------------------------------------

    public override void refresh()
    {
        base.refresh();
        refreshByData(m_eQuestSlot);
        m_uiFishLayoutGroup.refresh();
    }

    //---------------------------------------------------------------------------------------

    void refreshByData(eQuestSlot eSlot)
    {
        // Exactly one of the two marks is visible after this branch.
        if(User.instance.userQuest.isCompleted(eSlot))
        {
            m_objQuestMark.SetActive(false);
            m_objQuestCompleteMark.SetActive(true);
        }
        else
        {
            m_objQuestMark.SetActive(true);
            m_objQuestCompleteMark.SetActive(false);
        }

        // The quest id comes from the user's data for this slot, so the name shown follows
        // whichever quest the slot currently holds.
        var questId = User.instance.userQuest.getQuestId(eSlot);
        var row = GameTableManager.instance.getRow<QuestRow>((int)eTable.Quest, questId);
        var name = StringHelper.get(row.nameId);
        // A name longer than 22 characters is cut to its first 21 plus "...": a 30-character name
        // becomes 24 characters, while one of exactly 22 is shown whole.
        if(22 < name.Length)
        {
            m_textQuestName.setText(string.Format("{0}{1}", name.Substring(0, 21), "..."));
        }
        else
        {
            m_textQuestName.setText(name);
        }
    }

    //---------------------------------------------------------------------------------------

    public override void onClick()
    {
        PlayScene playScene;
        // If the current scene is not Play, the && skips the fishing-state check, and clicks
        // during any non-idle fishing state are ignored.
        if(GameSceneManager.instance.tryGetCurrentScene<PlayScene>(eScene.Play, out playScene) && playScene.fishingMgr.getCurStateCase() == FishingStateMachine.eCase.Idle)
        {
            var createData = new UIBookWindowCreateData();
            createData.tabId = 0;
            GameUIManager.instance.openBookWindow(createData);
        }
    }
}
