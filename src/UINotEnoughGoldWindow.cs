/*
 * Opens when the player lacks gold and offers two ways out: the shop's Special tab or a rewarded
 * ad for free gold. initialize builds the shortfall text and the reward range from the AdsSystem
 * and Reward tables, and hides the ad button for no-ads users. While enabled, a coroutine shows
 * the remaining ad cooldown each frame for as long as the FreeGold ad schedule exists. onAdsGold
 * shows the ad only when no such schedule exists. After a shown ad it grants a random amount from
 * the range, then creates and saves a new cooldown schedule from the row's intervalTime.
 */
using NLib;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using Console = NLib.Console;

/// <summary>
/// 골드가 부족할때 나타나는 윈도우의 데이터 클래스.
/// </summary>
public class UINotEnoughGoldWindowCreateData : UIGameWindowCreateData
{
    /// <summary>
    /// Amount short, formatted into the first line of the description.
    /// </summary>
    public long notEnoughGold = 0;      //!< 부족한 골드 갯수
}

public class UINotEnoughGoldWindow : UIGameWindow
{
    [SerializeField]
    private Text m_textAdsRemainTime = null;    //!< 골드 광고 남은 시간 텍스트.
    [SerializeField]
    private Text m_textReward = null;   //!< 광고 보상 골드 텍스트.
    [SerializeField]
    private Text m_textDesc = null; //!< 설명 텍스트.
    [SerializeField]
    private GameObject m_objAdsButton = null;   //!< 광고 쇼 버튼.

    void Awake()
    {
        Console.assert(m_textAdsRemainTime != null);
        Console.assert(m_textReward != null);
        Console.assert(m_textDesc != null);
        Console.assert(m_objAdsButton != null);
    }

    public override void initialize(UIWindowCreateData createData)
    {
        base.initialize(createData);

        UINotEnoughGoldWindowCreateData castedCreateData = createData as UINotEnoughGoldWindowCreateData;

        // Two lines: the shortfall message, a line break, then the shop prompt.
        StringBuilder builder = new StringBuilder();
        builder.Append(StringHelper.get(eString.MsgNotEnoughGold, castedCreateData.notEnoughGold));
        builder.AppendLine();
        builder.Append(StringHelper.get(eString.AskGoToShop));

        m_textDesc.setText(builder.ToString());

        // The ShopFreeGold ad row supplies rewardId; with minCount 100 and maxCount 500 the reward
        // text shows the two ends around "~".
        AdsSystemRow adsRow = NonMonoSingleton<GameTableManager>.instance.getRow<AdsSystemRow>(eTable.AdsSystem, (int)eAdsSystem.ShopFreeGold);
        RewardRow rewardRow = NonMonoSingleton<GameTableManager>.instance.getRow<RewardRow>(eTable.Reward, adsRow.rewardId);
        m_textReward.setText(string.Format("{0} ~ {1}", rewardRow.minCount.intComma(), rewardRow.maxCount.intComma()));

        // Only the ad button is hidden; the reward text is still filled in.
        if(NonMonoSingleton<User>.instance.userInfo.isNoAds)
        {
            m_objAdsButton.SetActive(false);
        }
    }

    private void OnEnable()
    {
        // Checked once per enable; with no schedule the timer text is cleared and no coroutine
        // starts.
        ScheduleWork schedulerWork = MonoSingleton<GameSchedulerManager>.instance.GetScheduleWork(eScheduleType.Ad, (int)eAdsType.FreeGold);

        if (schedulerWork != null)
        {
            StartCoroutine(coUpdate());
        }
        else
        {
            m_textAdsRemainTime.setText(string.Empty);
        }
    }

    private IEnumerator coUpdate()
    {
        // Polls every frame via yield return null until the lookup returns null, then clears the
        // text.
        while(true)
        {
            ScheduleWork freeGoldScheduleWork = MonoSingleton<GameSchedulerManager>.instance.GetScheduleWork(eScheduleType.Ad, (int)eAdsType.FreeGold);

            if (freeGoldScheduleWork == null)
                break;

            m_textAdsRemainTime.setText(TimeHelper.timeSpan_MMSS(freeGoldScheduleWork.RemainingTime));
            yield return null;
        }

        m_textAdsRemainTime.setText(string.Empty);
    }

    public void onClickYes()
    {
        // If the shop is already open its tab is switched, so no second shop window opens.
        if (MonoSingleton<GameUIManager>.instance.isOpenedByPath("UI/Window/UIShopWindow/UIShopWindow"))
        {
            MonoSingleton<GameUIManager>.instance.getWindowByPath<UIShopWindow>("UI/Window/UIShopWindow/UIShopWindow").setTab(eShopTab.Special);
        }
        else
        {
            UIShopWindowCreateData createData = new UIShopWindowCreateData();
            createData.tabId = (int)eShopTab.Special;
            // The new shop carries this window's m_prevWindow.
            createData.prevWindow = m_prevWindow;
            MonoSingleton<GameUIManager>.instance.openShopWindow(createData);            
        }
        // Runs after either branch, so this window always closes.
        onClose();
    }

    public void onAdsGold()
    {
        ScheduleWork schedulerWork = MonoSingleton<GameSchedulerManager>.instance.GetScheduleWork(eScheduleType.Ad, (int)eAdsType.FreeGold);

        // An existing schedule means the cooldown is running, and the call does nothing.
        if (schedulerWork == null)
        {
            MonoSingleton<GameAdsManager>.instance.showAds(eAdsSystem.ShopFreeGold, (isShowed) => 
            {
                // The window closes whether or not the ad was shown, before any reward.
                this.onCloseImmediate();

                if (isShowed)
                {
                    FirebaseAnalytics.logEvent("EventAds", "AdsReward", "AdsRewardShopFreeGold");                    

                    // 보상 설정.
                    {
                        AdsSystemRow adsRow = NonMonoSingleton<GameTableManager>.instance.getRow<AdsSystemRow>(eTable.AdsSystem, (int)eAdsSystem.ShopFreeGold);
                        RewardRow rewardRow = NonMonoSingleton<GameTableManager>.instance.getRow<RewardRow>(eTable.Reward, adsRow.rewardId);                        

                        // The gold amount is drawn between the reward row's minCount and maxCount.
                        int gainGold = SystemRandom.range(rewardRow.minCount, rewardRow.maxCount);

                        NonMonoSingleton<User>.instance.userCurrency.increaseGold(gainGold);

                        float cooltime = adsRow.intervalTime;
                        // The cooldown starts now and lasts intervalTime seconds, so 300 gives
                        // five minutes; saving it keeps the schedule that OnEnable, coUpdate and
                        // onAdsGold look up.
                        MonoSingleton<GameSchedulerManager>.instance.CreateScheduler(eScheduleType.Ad, (int)eAdsType.FreeGold, DateTime.Now, TimeSpan.FromSeconds(cooltime), (result) => { }, false);
                        MonoSingleton<GameSchedulerManager>.instance.saveShopScheduler();
                        // Toast shows the acquired gold amount.
                        MonoSingleton<GameUIManager>.instance.openGoldToastWindow(StringHelper.get(eString.MsgAcquire, StringHelper.get(eString.Gold)), gainGold);
                    }
                }
            });
        }
    }
}
