/*
 * A shop item for ad rewards that extends UIShopLayoutGroupItem and reads its m_shopRow. OnEnable
 * uses the AdsSystem row's intervalTime to decide whether a cooldown exists: with none, it shows
 * the Get text. With one, Update polls the scheduler every frame for an Ad schedule keyed by the
 * ads system id, shows the remaining time, and switches back to Get once no schedule exists.
 * onClick shows an ad and grants the Reward row's gold. When there is a cooldown, it acts only if
 * no schedule is running, and it then creates and saves a new schedule.
 */
using UnityEngine;
using NLib;
using NLib.Loading;
using System;

//---------------------------------------------------------------------------------------

public class UIShopAdsLayoutGroupItem : UIShopLayoutGroupItem
{
    //---------------------------------------------------------------------------------------

    [SerializeField]
    private UnityEngine.UI.Text m_textRemainTime = null;

    //---------------------------------------------------------------------------------------

    bool m_canUpdate = false;

    //---------------------------------------------------------------------------------------

    void Awake()
    {
        NLib.Console.assert(m_textRemainTime != null);
    }

    //---------------------------------------------------------------------------------------

    public override void initialize(UILayoutGroupItemCreateData createData)
    {
        base.initialize(createData);
   }

    //---------------------------------------------------------------------------------------

    void OnEnable()
    {  
        // Before the shop row is set, OnEnable changes nothing, and the flag keeps its current
        // value.
        if(m_shopRow != null)
        {
            var adsSystemRow = GameTableManager.instance.getRow<AdsSystemRow>((int)eTable.AdsSystem, m_shopRow.adsSystemId);
            // An interval of zero or below means the ad has no cooldown, so the text stays on Get
            // and there is nothing to poll.
            if(adsSystemRow.intervalTime <= 0)
            {
                m_canUpdate = false;
                m_textRemainTime.setText(StringHelper.get(eString.Get));
            }
            else
            {
                m_canUpdate = true;
            }
        }
    }

        //---------------------------------------------------------------------------------------

        void Update()
        {
            if(!m_canUpdate)
            {
                return;
            }

            // The schedule is looked up on every frame while the flag is set.
            var scheduleWork = GameSchedulerManager.instance.GetScheduleWork((int)eScheduleType.Ad, m_shopRow.adsSystemId);
            if(scheduleWork != null)
            {
                m_textRemainTime.setText(TimeHelper.timeSpan_MMSS(scheduleWork.RemainingTime));
            }
            else
            {
                // No schedule means the cooldown has ended or never started; polling stops until
                // OnEnable or the next rewarded click turns it back on.
                m_canUpdate = false;
                m_textRemainTime.setText(StringHelper.get(eString.Get));
            }
        }

    //---------------------------------------------------------------------------------------

    public override void onClick()
    {
        var adsSystemRow = GameTableManager.instance.getRow<AdsSystemRow>((int)eTable.AdsSystem, m_shopRow.adsSystemId);

        // Without a cooldown, every click shows an ad and no schedule is created.
        if(adsSystemRow.intervalTime <= 0)
        {
            GameAdsManager.instance.showAds((eAdsSystem)m_shopRow.adsSystemId, (bool isShowed) =>
            {
                if (isShowed)
                {
                    // 골드   
                    var rewardRow = GameTableManager.instance.getRow<RewardRow>((int)eTable.Reward, m_shopRow.rewardId);
                    if (rewardRow.rewardType == eRewardType.Gold)
                    {
                        // This path always draws the amount through SystemRandom.range, even when
                        // the two bounds are equal.
                        int count = SystemRandom.range(rewardRow.minCount, rewardRow.maxCount);
                        User.instance.userCurrency.increaseGold(count);
                        GameUIManager.instance.openGoldToastWindow(StringHelper.get(eString.MsgAcquire, StringHelper.get(eString.Gold)), count);
                    }

                    // The analytics event is logged only for the ShopFreeGold ads system.
                    if (m_shopRow.adsSystemId == (int)eAdsSystem.ShopFreeGold)
                    {
                        FirebaseAnalytics.logEvent("EventAds", "AdsReward", "AdsRewardShopFreeGold");
                    }
                }
            });
        }
        else
        {
            var scheduleWork = GameSchedulerManager.instance.GetScheduleWork((int)eScheduleType.Ad, m_shopRow.adsSystemId);
            // While a schedule for this ad exists, a click does nothing.
            if(scheduleWork == null)
            {
                GameAdsManager.instance.showAds((eAdsSystem)m_shopRow.adsSystemId, (bool isShowed) =>
                {
                    if (isShowed)
                    {
                        // 골드   
                        var rewardRow = GameTableManager.instance.getRow<RewardRow>((int)eTable.Reward, m_shopRow.rewardId);
                        // The schedule, the flag and the toast all sit inside this Gold branch, so
                        // another reward type starts no cooldown.
                        if (rewardRow.rewardType == eRewardType.Gold)
                        {
                            int count = 0;
                            // Equal bounds give that exact count without a random draw; otherwise
                            // the amount comes from SystemRandom.range.
                            if(rewardRow.minCount == rewardRow.maxCount)
                            {
                                count = rewardRow.maxCount;
                                User.instance.userCurrency.increaseGold(count);
                            }
                            else
                            {
                                count = SystemRandom.range(rewardRow.minCount, rewardRow.maxCount);
                                User.instance.userCurrency.increaseGold(count);
                            }

                            // 스케쥴러 실행
                            
                            var intervalTimeSeconds = (float)adsSystemRow.intervalTime;
                            // The cooldown starts now and lasts intervalTime seconds: for example,
                            // 300 gives a five-minute schedule, shown by Update as 05:00 counting
                            // down; the completion callback is empty.
                            GameSchedulerManager.instance.CreateScheduler((int)eScheduleType.Ad, m_shopRow.adsSystemId, DateTime.Now, TimeSpan.FromSeconds(intervalTimeSeconds), 
                            (int result) => 
                            {
                            });
                            GameSchedulerManager.instance.saveShopScheduler();
                            // Turns polling back on so the countdown shows at once, without
                            // waiting for the item to be re-enabled.
                            m_canUpdate = true;
                            GameUIManager.instance.openGoldToastWindow(StringHelper.get(eString.MsgAcquire, StringHelper.get(eString.Gold)), count);
                           
                            if (m_shopRow.adsSystemId == (int)eAdsSystem.ShopFreeGold)
                            {
                                FirebaseAnalytics.logEvent("EventAds", "AdsReward", "AdsRewardShopFreeGold");
                            }
                        }
                    }
                });
            }
        }
    }
}
