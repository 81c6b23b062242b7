/*
 * Shows the current aquarium's safe gold and feed countdown, and handles the feed and collect
 * buttons. Update reads both values from the user data and the scheduler every frame. Feeding is
 * refused while a feed schedule is still running, and refused with a toast when the aquarium has
 * no fish. Otherwise it revives the scheduler, after a rewarded ad unless the user has no-ads.
 * refresh only adjusts the ad icon and the timer layout, so the no-ads state is applied when it is
 * called.
 */
using NLib;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class UIAquariumSafe : UIPanel
{
    [SerializeField]
    Text        m_textGold;
    [SerializeField]
    Text        m_textFeedTime;
    [SerializeField]
    GameObject  m_objAdsFeedIcon;

    private void Awake()
    {
        Console.assert(m_textGold != null);
        Console.assert(m_textFeedTime != null);
        Console.assert(m_objAdsFeedIcon != null);
    }

    public override void initialize()
    {
        base.initialize();
        refresh();
    }

    /// <summary>
    /// Values are polled every frame rather than pushed, so gold and the timer follow changes made
    /// elsewhere without any notification.
    /// </summary>
    private void Update()
    {
        m_textGold.setText(NonMonoSingleton<User>.instance.userAquarium.getSafeGold(NonMonoSingleton<User>.instance.userInfo.curAquariumId).longComma());
        refreshFeedTime();
    }

    private void refreshFeedTime()
    {
        // The schedule is looked up by feed type and the current aquarium id. A null result means
        // no feed timer is running for that aquarium.
        var schedule = MonoSingleton<GameSchedulerManager>.instance.GetScheduleWork((int)eScheduleType.AquariumFeed, NonMonoSingleton<User>.instance.userInfo.curAquariumId);

        if (schedule != null)
        {
            m_textFeedTime.setText(TimeHelper.timeSpan_MMSS(schedule.RemainingTime));
        }
        else
        {
            // With no running schedule, the feeding label is shown in place of a countdown.
            m_textFeedTime.setText(StringHelper.get(eString.Feeding));
        }
    }

    public void onAdsFeed()
    {
        // Returns at once while this aquarium's feed schedule still exists, so a feed cannot start
        // over a running timer.
        if (MonoSingleton<GameSchedulerManager>.instance.GetScheduleWork((int)eScheduleType.AquariumFeed, NonMonoSingleton<User>.instance.userInfo.curAquariumId) != null)  return;

        if (NonMonoSingleton<User>.instance.userAquarium.isFishEmpty(NonMonoSingleton<User>.instance.userInfo.curAquariumId) == false)
        {
            if (NonMonoSingleton<User>.instance.userInfo.isNoAds == false)
            {
                // The reward is applied only when the callback reports true. A false result leaves
                // the scheduler and layout untouched.
                MonoSingleton<GameAdsManager>.instance.showAds(eAdsSystem.AquariumFeed, (bool result) =>
                {
                    if (result == true)
                    {
                        //! Analytics
                        FirebaseAnalytics.logEvent("EventAds", "AdsReward", "AdsRewardFeed");

                        // The scheduler is revived before the fish layout refresh, so the layout
                        // reads the new state.
                        NonMonoSingleton<User>.instance.userAquarium.reviveScheduler(NonMonoSingleton<User>.instance.userInfo.curAquariumId);

                        var sceneUI = MonoSingleton<GameSceneManager>.instance.getCurrentUI<UIAquariumScene>();
                        sceneUI.uiAquariumSlots.aquariumFishLayoutGroup.refresh();

                        var effect = MonoSingleton<GamePoolManager>.instance.pop<GameBasePool>(ePool.FeedEffect);
                    }
                });
            }
            else
            {
                // No-ads users get the same revive, layout refresh and effect as the rewarded
                // branch, without an ad.
                NonMonoSingleton<User>.instance.userAquarium.reviveScheduler(NonMonoSingleton<User>.instance.userInfo.curAquariumId);

                var sceneUI = MonoSingleton<GameSceneManager>.instance.getCurrentUI<UIAquariumScene>();
                sceneUI.uiAquariumSlots.aquariumFishLayoutGroup.refresh();

                var effect = MonoSingleton<GamePoolManager>.instance.pop<GameBasePool>(ePool.FeedEffect);
            }
        }
        else
        {
            MonoSingleton<GameUIManager>.instance.openToastWindow(StringHelper.get(eString.AquariumEmpty));
        }
    }

    public void onCollect()
    {
        // Collects only when the safe holds more than zero, so an empty safe shows no toast.
        if (0 < NonMonoSingleton<User>.instance.userAquarium.getSafeGold(NonMonoSingleton<User>.instance.userInfo.curAquariumId))
        {
            NonMonoSingleton<User>.instance.userAquarium.collectGold(NonMonoSingleton<User>.instance.userInfo.curAquariumId);
            MonoSingleton<GameUIManager>.instance.openToastWindow(StringHelper.get(eString.CollectComplete));
        }
    }

    public override void refresh()
    {
        if (NonMonoSingleton<User>.instance.userInfo.isNoAds == false)
        {
            m_objAdsFeedIcon.SetActive(true);
        }
        else
        {
            m_objAdsFeedIcon.SetActive(false);
            // With the ad icon hidden, the timer text's anchored x is set to 0 and y is kept.
            var rcTransform = m_textFeedTime.GetComponent<RectTransform>();
            var anchor = rcTransform.anchoredPosition;
            anchor.x = 0.0f;
            rcTransform.anchoredPosition = anchor;
        }
    }
}
