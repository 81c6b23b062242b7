/*
 * One row in the quest list, bound to a quest slot. Initialization sets up a fish layout group in
 * Quest mode for the slot and then calls refreshByData. That method reloads the slot's current
 * quest row from the user's quest id, fills in the reward, name and description, and shows at most
 * one of three buttons. Claiming a reward pays gold and replaces the quest. Skipping replaces the
 * quest, after a rewarded ad unless the user has no-ads. Completing through an ad marks the quest
 * completed so the reward button appears. Every path that changes state posts
 * MsgUIRefreshBookMarker so the book's tab markers can update.
 */
using NLib;
using UnityEngine;
using UnityEngine.UI;

public class UIQuestLayoutGroupItemCreateData : UILayoutGroupItemCreateData
{
    public eQuestSlot _eQuestSlot;
}

public class UIQuestLayoutGroupItem : UILayoutGroupItem
{
    [SerializeField]
    private Text m_textReward;
    [SerializeField]
    private Text m_textQuestName;
    [SerializeField]
    private Text m_textDesc;

    [SerializeField]
    private UIFishLayoutGroup m_uiFishLayoutGroup;
    [SerializeField]
    private Button m_btnSkip;
    [SerializeField]
    private Button m_btnGetReward;
    [SerializeField]
    private Button m_btnComplete;

    [SerializeField]
    private GameObject m_objAdsSkipIcon;
    [SerializeField]
    private GameObject m_objAdsCompleteIcon;

    [SerializeField]
    private RectTransform m_rectSkipText;
    [SerializeField]
    private RectTransform m_rectCompleteText;

    /// <summary>
    /// This holds the row loaded by the last refreshByData call. The button handlers read its slot
    /// and reward, so refreshByData must have run before any handler.
    /// </summary>
    private QuestRow m_questRow;

    private void Awake()
    {
        Console.assert(m_textReward != null);
        Console.assert(m_btnSkip != null);
        Console.assert(m_btnGetReward != null);
        Console.assert(m_btnComplete != null);
        Console.assert(m_uiFishLayoutGroup != null);
        Console.assert(m_textQuestName != null);
        Console.assert(m_textDesc != null);
        Console.assert(m_objAdsSkipIcon != null);
        Console.assert(m_objAdsCompleteIcon != null);
        Console.assert(m_rectSkipText != null);
        Console.assert(m_rectCompleteText != null);
    }

    public override void initialize(UILayoutGroupItemCreateData createData)
    {
        base.initialize(createData);

        var uiQuestLayoutGroupItemCreateData = createData as UIQuestLayoutGroupItemCreateData;
        var uiFishLayoutGroupCreateData = new UIFishLayoutGroupCreateData();
        uiFishLayoutGroupCreateData.type = UIFishLayoutGroup.eType.Quest;
        uiFishLayoutGroupCreateData._eQuestSlot = uiQuestLayoutGroupItemCreateData._eQuestSlot;
        m_uiFishLayoutGroup.initialize(uiFishLayoutGroupCreateData);
        refreshByData(uiQuestLayoutGroupItemCreateData._eQuestSlot);
    }

    public void onGetReward()
    {
        // The reward is paid only if the slot's quest is completed, so repeated presses after the
        // quest is replaced pay nothing.
        if (User.instance.userQuest.isCompleted(m_questRow.eQuestSlot))
        {
            User.instance.userCurrency.increaseGold(m_questRow.reward);

            GameUIManager.instance.openGoldToastWindow(StringHelper.get(eString.MsgAcquire, StringHelper.get(eString.Gold)), m_questRow.reward);

            completeQuest();
        }
    }

    public void onAdSkip()
    {
        if (!User.instance.userInfo.isNoAds)
        {
            // The callback runs when the ad finishes. A false result leaves the quest untouched.
            GameAdsManager.instance.showAds(eAdsSystem.SkipQuest, (result)=>
            {
                if (result == true)
                {
                    FirebaseAnalytics.logEvent("EventAds", "AdsReward", "AdsRewardQuestSkip");

                    GameUIManager.instance.openToastWindow(StringHelper.get(eString.MsgChangedQuest));

                    completeQuest();
                }
            });
        }
        else
        {
            // Users with no-ads skip immediately with the same toast and state change as a watched
            // ad.
            GameUIManager.instance.openToastWindow(StringHelper.get(eString.MsgChangedQuest));

            completeQuest();
        }
    }

    public void onAdsComplete()
    {
        if (!User.instance.userInfo.isNoAds)
        {
            GameAdsManager.instance.showAds(eAdsSystem.CompleteQuest, (result) =>
            {
                if (result == true)
                {
                    FirebaseAnalytics.logEvent("EventAds", "AdsReward", "AdsRewardQuestComplete");

                    // The quest is marked completed rather than replaced. The redraw that follows
                    // shows the reward button, so the gold is still claimed through onGetReward.
                    User.instance.userQuest.completeQuest(m_questRow.eQuestSlot);
                    refreshByData(m_questRow.eQuestSlot);

                    GameMsgManager.instance.addMsg(new MsgUIRefreshBookMarker());
                }
            });
        }
        else
        {
            User.instance.userQuest.completeQuest(m_questRow.eQuestSlot);
            refreshByData(m_questRow.eQuestSlot);

            GameMsgManager.instance.addMsg(new MsgUIRefreshBookMarker());
        }
    }

    private void completeQuest()
    {
        // The slot's quest is refreshed before the redraw so refreshByData reads the new quest id.
        // The isShowedToast flag is also cleared.
        User.instance.userQuest.refreshQuest(m_questRow.eQuestSlot);
        User.instance.userQuest.isShowedToast = false;
        refreshByData(m_questRow.eQuestSlot);

        GameMsgManager.instance.addMsg(new MsgUIRefreshBookMarker());
    }

    private void refreshByData(eQuestSlot eSlot)
    {
        m_uiFishLayoutGroup.refresh();

        int id = User.instance.userQuest.getQuestId(eSlot);

        m_questRow = GameTableManager.instance.getRow<QuestRow>((int)eTable.Quest, id);

        m_textReward.setText(ExtensionHelper.intComma(m_questRow.reward));
        m_textQuestName.setText(StringHelper.get(m_questRow.nameId));
        m_textDesc.setText(StringHelper.get(m_questRow.descId));

        // All three buttons are hidden first so that at most one is visible afterwards.
        m_btnSkip.gameObject.SetActive(false);
        m_btnComplete.gameObject.SetActive(false);
        m_btnGetReward.gameObject.SetActive(false);

        // For no-ads users, the ad icons are hidden and both button labels are moved to x = 0.
        if(User.instance.userInfo.isNoAds)
        {
            m_objAdsSkipIcon.SetActive(false);
            m_objAdsCompleteIcon.SetActive(false);

            var skipPos = m_rectSkipText.anchoredPosition;
            var completePos = m_rectCompleteText.anchoredPosition;
            skipPos.x = 0;
            completePos.x = 0;

            m_rectSkipText.anchoredPosition = skipPos;
            m_rectCompleteText.anchoredPosition = completePos;
        }

        if (User.instance.userQuest.isCompleted(eSlot))
        {
            m_btnGetReward.gameObject.SetActive(true);
        }
        else
        {
            // A completed quest shows only the reward button. For a Normal quest, skip appears
            // while more than one remains, and complete appears otherwise: a remaining count of 3
            // shows skip, and a count of 1 or 0 shows complete. A Hard quest always offers skip.
            // Any other slot shows no button.
            if(m_questRow.eQuestSlot == eQuestSlot.Normal)
            {
                if(1 < User.instance.userQuest.getRemainCount(eSlot))
                {
                    m_btnSkip.gameObject.SetActive(true);
                }
                else
                {
                    m_btnComplete.gameObject.SetActive(true);
                }
            }
            else if(m_questRow.eQuestSlot == eQuestSlot.Hard)
            {
                m_btnSkip.gameObject.SetActive(true);
            }
        }
    }
}
