/*
 * Shows the result screen for a caught fish, identified by the table id in
 * UISuccessWindowCreateData. initialize picks which tutorial to run, fills name, price and crew
 * gold bonus from the fish and crew tables, sets up the fish layout item and passes the fish id to
 * the quest data. The two buttons close the window with different callbacks: carrying stores the
 * fish and resets bait size, while using it as bait sets bait size to the hooked fish's size. Both
 * callbacks may then show an ad, and each ends with a one-time quest toast or a one-time review
 * prompt.
 */
using UnityEngine;
using UnityEngine.UI;

public class UISuccessWindowCreateData : UIGameWindowCreateData
{
    /// <summary>
    /// Fish table row id; initialize reads the fish and crew tables only when it is greater than 0.
    /// </summary>
    public int tableId;
}

public class UISuccessWindow : UIGameWindow
{
    #region SerializeField
    [SerializeField] private UIFishLayoutGroupItem m_fishLayoutGroupItem;
    [SerializeField] private Text m_textName;
    [SerializeField] private Text m_textPrice;
    [SerializeField] private Text m_textBonusPrice;
    [SerializeField] private RectTransform m_rectCarryButton;
    [SerializeField] private RectTransform m_rectUseBaitButton;

    #endregion SerializeField

    #region Private

    /// <summary>
    /// Copied from the create data in initialize and reused by the close callbacks and the bait tip
    /// window, so it must be set before any button is used.
    /// </summary>
    private int m_tableId = 0;

    #endregion Private

    #region Protected

    #endregion Protected

    #region UnityEvent

    private void Awake()
    {
        NLib.Console.assert(m_textName != null);
        NLib.Console.assert(m_textPrice != null);
        NLib.Console.assert(m_fishLayoutGroupItem != null);
        NLib.Console.assert(m_textBonusPrice != null);
        NLib.Console.assert(m_rectCarryButton != null);
        NLib.Console.assert(m_rectUseBaitButton != null);
    }

    #endregion UnityEvent

    #region UIGameWindow

    public override void initialize(NLib.UIWindowCreateData createData)
    {
        base.initialize(createData);

        // Until the UICarry tutorial is complete, the use-bait button is hidden and the carry
        // button is moved to x = 0, keeping its y, so only one choice is offered while that
        // tutorial runs.
        if (User.instance.userTutorial.isCompleted(TutorialCode.UICarry) == false)
        {
            m_rectUseBaitButton.gameObject.SetActive(false);
            m_rectCarryButton.anchoredPosition = new Vector2(0, m_rectCarryButton.anchoredPosition.y);
            TutorialManager.instance.runTutorial(TutorialCode.UICarry);
        }
        else
        {
            TutorialManager.instance.runTutorial(TutorialCode.InGameQuest);
        }

        var downcastingData = (createData as UISuccessWindowCreateData);
        m_tableId = downcastingData.tableId;
        // An id of 0 or less skips every table lookup and only logs an error; that id is still
        // passed to addFishId below.
        if (0 < m_tableId == true)
        {
            var fishRow = GameTableManager.instance.getRow<FishRow>(eTable.Fish, m_tableId);

            m_textName.setText(StringHelper.get(fishRow.nameId));
            m_textPrice.setText(fishRow.price.intComma());

            var equippedCrew = GameTableManager.instance.getRow<CrewRow>(eTable.Crew, User.instance.userCrew.equipId);
            if (equippedCrew.goldBonusRate > 0)
            {
                // The cast truncates, so a price of 1250 with goldBonusRate 0.15 gives 187.5,
                // shown as +187. With no bonus the label is emptied, so a value from an earlier
                // opening does not remain.
                var bonusValue = (int)(fishRow.price * equippedCrew.goldBonusRate);
                m_textBonusPrice.setText(string.Format("+{0}", bonusValue.intComma()));
            }
            else
            {
                m_textBonusPrice.setText(string.Empty);
            }

            UIFishLayoutGroupItemCreateData layoutItemCreateData = new UIFishLayoutGroupItemCreateData();
            layoutItemCreateData.tableId = downcastingData.tableId;
            m_fishLayoutGroupItem.initialize(layoutItemCreateData);
        }
        else
        {
            NLib.Console.error("Unmatched table Id : " + m_tableId);
        }

        User.instance.userQuest.addFishId(m_tableId);
    }

    protected override void onFadeOpenDone()
    {
        GameSocialManager.instance.setAchievementCaughtFishCount();
    }
    #endregion UIGameWindow

    #region Public Function

    public void onCarray()
    {
        onClose(onCloseCallbackByCarry);
    }

    public void onUseBait()
    {
        onClose(onCloseCallbackByUseBait);
    }

    /// <summary>
    /// Shows the fishing-success ad once the count reaches 20, so 19 shows nothing and 20 or more
    /// shows the ad. The ad callback resets the counter to 0 whatever its result.
    /// </summary>
    void showAds()
    {
        int fishingSuccessCount = User.instance.userInfo.fishingSuccessCount;
        if (fishingSuccessCount >= 20 == true)
        {
            GameAdsManager.instance.showAds(eAdsSystem.FishingSuccess, (bool result) =>
            {
                User.instance.userInfo.fishingSuccessCount = 0;
            });
        }
    }
    #endregion Public Function

    #region Private Function

    private void onCloseCallbackByCarry()
    {
        // Carrying adds the fish to userCarry and resets the bait size, unlike the use-bait path,
        // which keeps the fish's size as the new bait.
        showAds();
        NLib.MonoSingleton<GameMsgManager>.instance.addMsg(new MsgRespawnHangedFish());
        User.instance.userCarry.addFish(m_tableId);
        User.instance.userStatus.resetBaitSize();
        NLib.MonoSingleton<GameMsgManager>.instance.addMsg(new MsgPopDisappearEffect());
        SoundManager.instance.play(eResource.SeFishFlap, SoundType.SE, 0f, 0f, false, 3);

        // A completed Normal or Hard quest takes precedence; the review window is tried only when
        // neither is completed.
        if(User.instance.userQuest.isCompleted(eQuestSlot.Normal) || User.instance.userQuest.isCompleted(eQuestSlot.Hard))
        {
            openQuestCompleteToast();
        }
        else
        {
            openReviewWindow();
        }
    }

    private void onCloseCallbackByUseBait()
    {
        showAds();
        var fishHook = GameSceneManager.instance.getCurrentScene<PlayScene>().fishingMgr.player.fishHook;
        if (fishHook.hangedFish != null)
        {
            // The hooked fish's size type becomes the new bait size. If nothing is hooked, the
            // bait size stays as it was and the toast below reports that unchanged grade.
            User.instance.userStatus.eBaitSize = fishHook.hangedFish.eSizeType;
            NLib.Console.trace("Bait Size : " + User.instance.userStatus.eBaitSize.ToString());
        }
        
        NLib.MonoSingleton<GameMsgManager>.instance.addMsg(new MsgRespawnHangedFish());
        NLib.MonoSingleton<GameMsgManager>.instance.addMsg(new MsgPopDisappearEffect());
        SoundManager.instance.play(eResource.SeFishFlap, SoundType.SE, 0f, 0f, false, 3);
        // The quest and review check runs in the toast's close callback, so it comes after the
        // bait-upgrade toast instead of overlapping it.
        GameUIManager.instance.openToastWindow(StringHelper.get(eString.SuccessUpgradeBaitGrade, eStringGrade.get((int)User.instance.userStatus.eBaitSize)), delegate ()
        {
            if (User.instance.userQuest.isCompleted(eQuestSlot.Normal) || User.instance.userQuest.isCompleted(eQuestSlot.Hard))
            {
                openQuestCompleteToast();
            }
            else
            {
                openReviewWindow();
            }
        });
    }

    private void openQuestCompleteToast()
    {
        // isShowedToast lets the quest-complete toast appear only once, until something else
        // clears the flag.
        if(User.instance.userQuest.isShowedToast==false)
        {
            GameUIManager.instance.openToastWindow(StringHelper.get(eString.MsgQuestComplete));
            User.instance.userQuest.isShowedToast = true;
        }
    }

    public void onOpenBaitTipWindow()
    {
        UIBaitTipWindowCreateData data = new UIBaitTipWindowCreateData();
        data.fishTableId = m_tableId;
        GameUIManager.instance.openBaitTipWindow(data);
    }

    /// <summary>
    /// Asks for a review only once, and only after caughtFishCount is greater than 1.
    /// </summary>
    private void openReviewWindow()
    {
        if(User.instance.userInfo.isAskReview == false && User.instance.userInfo.caughtFishCount > 1)
        {
            User.instance.userInfo.isAskReview = true;
            GameUIManager.instance.openReviewWindow(new UIGameWindowCreateData());
        }
    }
    #endregion Private Function
}
