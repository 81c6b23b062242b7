/*
 * Persists the free-gold ad cooldown, which lives in GameSchedulerManager's Ad/FreeGold schedule
 * rather than in this class. saveData stores that schedule's start time as a string; setData
 * rebuilds the schedule from it using the interval of the FreeGold row in the AdsSystem table,
 * then syncs the scheduler.
 */
using NLib;
using System;

public class UserShopFreeGold
{
    /// <summary>
    /// No-op callback handed to the scheduler; being static, one instance is shared by all
    /// UserShopFreeGold objects.
    /// </summary>
    static Action<int> m_scheduleEvent = (int result) => { };

    public void initialize() { }

    /// <summary>
    /// Null data returns before syncScheduler runs. The schedule is recreated only when startTime
    /// is non-empty and parses; syncScheduler runs in both cases.
    /// </summary>
    public void setData(SerializeData data)
    {
        if (null == data)
            return;

        UserShopFreeGoldData.Data d = data as UserShopFreeGoldData.Data;

        AdsSystemRow _row = NonMonoSingleton<GameTableManager>.instance.getRow<AdsSystemRow>(eTable.AdsSystem, (int)eAdsType.FreeGold);
        // intervalTime is taken as seconds by TimeSpan.FromSeconds below.
        float checkInterval = _row.intervalTime;

        DateTime lastEvent = new DateTime();
        if(false == string.IsNullOrEmpty(d.startTime)
            && true == DateTime.TryParse(d.startTime, out lastEvent))
        {
            MonoSingleton<GameSchedulerManager>.instance.CreateScheduler(eScheduleType.Ad, eAdsType.FreeGold, lastEvent, TimeSpan.FromSeconds(checkInterval), m_scheduleEvent, false);
        }

        syncScheduler();
    }

    public void syncScheduler()
    {
        MonoSingleton<GameSchedulerManager>.instance.SyncScheduleWork(eScheduleType.Ad, eAdsType.FreeGold);
        MonoSingleton<GameSchedulerManager>.instance.SyncScheduleTime(eScheduleType.Ad, eAdsType.FreeGold);
    }

    public void saveData()
    {
        UserShopFreeGoldData.Data d = new UserShopFreeGoldData.Data();

        ScheduleWork scheduleWork = MonoSingleton<GameSchedulerManager>.instance.GetScheduleWork(eScheduleType.Ad, eAdsType.FreeGold);
        if (null != scheduleWork)
        {
            // ToString without a format uses the current culture, matching the culture-sensitive
            // DateTime.TryParse that reads it back in setData.
            d.startTime = scheduleWork.StartTime.ToString();
        }
        else
        {
            // An empty string tells setData to skip rebuilding the schedule.
            d.startTime = string.Empty;
        }

        UserDataSerializer s = new UserDataSerializer();
        s.setData<UserShopFreeGoldData, UserShopFreeGoldData.Data>(eUserDataKey.ShopFreeGold, d);
    }
}
