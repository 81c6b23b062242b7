/*
 * Runs the daily reserve cycle: claim the current reward, then book the next one. The window opens
 * in one of three modes. AcquireFirst and Acquire show the current row's reward with the claim
 * button, and Acquire also shows m_textRewardReserve; Reserve shows the next row's reward with the
 * book button. onAcquire grants the reward and closes, and its close callback shows a toast whose
 * dismissal reopens the window in Reserve mode. onReserve books the next reward and closes with a
 * completion toast.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class UIDailyReserveWindowCreateData : UIGameWindowCreateData
{
    public UIDailyReserveWindow.eReserveType reserveType;
}

public class UIDailyReserveWindow : UIGameWindow
{
    /// <summary>
    /// Selects what initializeByType shows; only Reserve reads the following row through
    /// curRow.nextId.
    /// </summary>
    public enum eReserveType
    {
        AcquireFirst = 0,
        Acquire,
        Reserve,
    }

    [SerializeField]
    private Text m_textTitle = null;
    [SerializeField]
    private Text m_textDesc = null;
    [SerializeField]
    private Text m_textRewardCount = null;
    [SerializeField]
    private Text m_textRewardReserve = null;
    [SerializeField]
    private Image m_imgItemIcon = null;
    [SerializeField]
    private Button m_btnAqcuire = null;
    [SerializeField]
    private Button m_btnReserve = null;

    public UIDailyReserveWindow()
    {

    }

    void Awake()
    {
        NLib.Console.assert(m_textTitle != null);
        NLib.Console.assert(m_textDesc != null);
        NLib.Console.assert(m_textRewardCount != null);
        NLib.Console.assert(m_textRewardReserve != null);
        NLib.Console.assert(m_imgItemIcon != null);
        NLib.Console.assert(m_btnAqcuire != null);
        NLib.Console.assert(m_btnReserve != null);
    }

    public override void initialize(NLib.UIWindowCreateData createData)
    {
        base.initialize(createData);

        // The create data must be a UIDailyReserveWindowCreateData; the as-cast gives null for any
        // other type.
        UIDailyReserveWindowCreateData uiDailyReserveWindowCreateData = createData as UIDailyReserveWindowCreateData;

        initializeByType(uiDailyReserveWindowCreateData.reserveType);
    }

    /// <summary>
    /// The current row comes from userDailyReserve.curTableId. The count text is written only for
    /// gold rewards, so for other reward types it keeps whatever it held before.
    /// </summary>
    private void initializeByType(eReserveType type)
    {
        DailyReserveTable dailyReserveTable = NLib.NonMonoSingleton<GameTableManager>.instance.getTable<DailyReserveTable>((int)eTable.DailyReserve);
        DailyReserveRow curRow = dailyReserveTable.getRow<DailyReserveRow>(NLib.NonMonoSingleton<User>.instance.userDailyReserve.curTableId);

        if (type == eReserveType.AcquireFirst)
        {
            m_textTitle.setText(StringHelper.get(eString.DailyReserveNotifyTitle));
            m_textDesc.gameObject.SetActive(false);
            m_textRewardReserve.gameObject.SetActive(false);
            m_btnAqcuire.gameObject.SetActive(true);
            m_btnReserve.gameObject.SetActive(false);

            RewardRow rewardRow = NLib.NonMonoSingleton<GameTableManager>.instance.getRow<RewardRow>((int)eTable.Reward, curRow.rewardId);
            m_imgItemIcon.sprite = NLib.MonoSingleton<ResourceManager>.instance.getSprite(rewardRow.spriteName);

            if (rewardRow.rewardType == eRewardType.Gold)
            {
                m_textRewardCount.setText(ExtensionHelper.intComma(rewardRow.maxCount));
            }
        }
        else if (type == eReserveType.Acquire)
        {
            m_textTitle.setText(StringHelper.get(eString.DailyReserveNotifyTitle));
            m_textDesc.gameObject.SetActive(false);
            m_textRewardReserve.gameObject.SetActive(true);
            m_btnAqcuire.gameObject.SetActive(true);
            m_btnReserve.gameObject.SetActive(false);

            RewardRow rewardRow = NLib.NonMonoSingleton<GameTableManager>.instance.getRow<RewardRow>((int)eTable.Reward, curRow.rewardId);
            m_imgItemIcon.sprite = NLib.MonoSingleton<ResourceManager>.instance.getSprite(rewardRow.spriteName);

            if (rewardRow.rewardType == eRewardType.Gold)
            {
                m_textRewardCount.setText(ExtensionHelper.intComma(rewardRow.maxCount));
            }
        }
        else if (type == eReserveType.Reserve)
        {
            m_textTitle.setText(StringHelper.get(eString.GiftReserveTitle));
            m_textDesc.gameObject.SetActive(true);
            m_textRewardReserve.gameObject.SetActive(false);
            m_btnAqcuire.gameObject.SetActive(false);
            m_btnReserve.gameObject.SetActive(true);

            // Reserve previews the row after the current one: if the current row's nextId is 5,
            // the icon and count come from row 5's reward.
            DailyReserveRow nextRow = dailyReserveTable.getRow<DailyReserveRow>(curRow.nextId);
            RewardRow nextRewardRow = NLib.NonMonoSingleton<GameTableManager>.instance.getRow<RewardRow>((int)eTable.Reward, nextRow.rewardId);
            m_imgItemIcon.sprite = NLib.MonoSingleton<ResourceManager>.instance.getSprite(nextRewardRow.spriteName);

            if (nextRewardRow.rewardType == eRewardType.Gold)
            {
                m_textRewardCount.setText(ExtensionHelper.intComma(nextRewardRow.maxCount));
            }
        }
    }

    /// <summary>
    /// The button is disabled first, so further taps are ignored while the window closes. The
    /// reserve end time is cleared and isGetReward set before granting. Gold adds maxCount, an
    /// option item is acquired by its id, NoAds turns ads off, and a package walks through its
    /// entries.
    /// </summary>
    public void onAcquire()
    {
        m_btnAqcuire.interactable = false;

        NLib.NonMonoSingleton<User>.instance.userDailyReserve.reserveEndTime = string.Empty; // 예약 종료 시간 초기화
        NLib.NonMonoSingleton<User>.instance.userDailyReserve.isGetReward = true; // 보상을 받았다

        DailyReserveRow row = NLib.NonMonoSingleton<GameTableManager>.instance.getRow<DailyReserveRow>((int)eTable.DailyReserve, NLib.NonMonoSingleton<User>.instance.userDailyReserve.curTableId);
        RewardRow rewardRow = NLib.NonMonoSingleton<GameTableManager>.instance.getRow<RewardRow>((int)eTable.Reward, row.rewardId);

        if(rewardRow.rewardType == eRewardType.Gold)
        {
            NLib.NonMonoSingleton<User>.instance.userCurrency.increaseGold(rewardRow.maxCount);
        }
        else if (rewardRow.rewardType == eRewardType.OptionItem)
        {
            NLib.NonMonoSingleton<User>.instance.userOptionItem.acquire(rewardRow.optionItemId);
        }
        else if (rewardRow.rewardType == eRewardType.NoAds)
        {
            NLib.MonoSingleton<GameAdsManager>.instance.noAds();
        }
        else if (rewardRow.rewardType == eRewardType.Package)
        {
            // A package grants each of its gold and no-ads rows, as the shop does.
            var enumerator = NLib.NonMonoSingleton<GameTableManager>.instance.getRow<RewardPackageRow>(eTable.RewardPackage, rewardRow.rewardPackageId).getPackageEnumerator();
            while (enumerator.MoveNext())
            {
                RewardRow packageRewardRow = NLib.NonMonoSingleton<GameTableManager>.instance.getRow<RewardRow>(eTable.Reward, enumerator.Current.rewardItemId);
                if (packageRewardRow.rewardType == eRewardType.Gold)
                    NLib.NonMonoSingleton<User>.instance.userCurrency.increaseGold(packageRewardRow.maxCount);
                else if (packageRewardRow.rewardType == eRewardType.NoAds)
                    NLib.MonoSingleton<GameAdsManager>.instance.noAds();
            }
        }
      

        // After closing, the reward's toast is shown, and once it is dismissed the Reserve window
        // opens, chaining claim into booking.
        onClose(onCloseCallbackByAcquire);
    }

    /// <summary>
    /// Marks the reward as not taken, books through userDailyReserve.reserve, and shows a
    /// confirmation toast once the window has closed.
    /// </summary>
    public void onReserve()
    {
        NLib.NonMonoSingleton<User>.instance.userDailyReserve.isGetReward = false;
        NLib.NonMonoSingleton<User>.instance.userDailyReserve.reserve();

        onClose(onCloseCallbackByReserve);
    }

    /// <summary>
    /// The row is looked up again from curTableId, so the toast describes the granted reward only
    /// while that id has not moved on. Each branch reopens the window in Reserve mode from its
    /// toast's callback; gold shows a gold toast with maxCount.
    /// </summary>
    private void onCloseCallbackByAcquire()
    {
        DailyReserveRow row = NLib.NonMonoSingleton<GameTableManager>.instance.getRow<DailyReserveRow>((int)eTable.DailyReserve, NLib.NonMonoSingleton<User>.instance.userDailyReserve.curTableId);
        RewardRow rewardRow = NLib.NonMonoSingleton<GameTableManager>.instance.getRow<RewardRow>((int)eTable.Reward, row.rewardId);

        // A reward other than gold names itself in its toast, then leads on to the Reserve window too.
        if (rewardRow.rewardType == eRewardType.Package)
        {
            NLib.MonoSingleton<GameUIManager>.instance.openPackageToastWindow(rewardRow.rewardPackageId, () => NLib.MonoSingleton<GameUIManager>.instance.openDailyReserveWindow(eReserveType.Reserve));
            return;
        }
        else if (rewardRow.rewardType != eRewardType.Gold)
        {
            // Option items show their item name; any other type that is neither gold nor package,
            // such as NoAds, shows the NoAds string.
            string name = (rewardRow.rewardType == eRewardType.OptionItem)
                ? StringHelper.get(NLib.NonMonoSingleton<GameTableManager>.instance.getRow<OptionItemRow>(eTable.OptionItem, rewardRow.optionItemId).nameId)
                : StringHelper.get(eString.NoAds);
            NLib.MonoSingleton<GameUIManager>.instance.openImageToastWindow(StringHelper.get(eString.MsgAcquire, name), rewardRow.spriteName, () => NLib.MonoSingleton<GameUIManager>.instance.openDailyReserveWindow(eReserveType.Reserve));
            return;
        }

        NLib.MonoSingleton<GameUIManager>.instance.openGoldToastWindow(StringHelper.get(eString.MsgAcquire, StringHelper.get(eString.Gold)), rewardRow.maxCount, () =>
        {
            NLib.MonoSingleton<GameUIManager>.instance.openDailyReserveWindow(eReserveType.Reserve);
        });
    }

    private void onCloseCallbackByReserve()
    {
        NLib.MonoSingleton<GameUIManager>.instance.openToastWindow(StringHelper.get(eString.ReserveComplete));
    }
}
