using UnityEngine;
using NLib;

public class GameSchedulerManager : SchedulerManager<GameSchedulerManager>
{
    public override void Initialize()
    {
        base.Initialize();
    }

    /**
     * @brief 저장
     */
    public void saveShopScheduler()
    {
        User.instance.userShopFreeGold.saveData();
    }

    /**
     * @brief sync 할때 자주 호출해 주면 될 듯 
     */
    public void syncAdsSellCarryScheduler()
    {
        // Syncs the work and then the notification time for the same item and work id; both must
        // use matching ids.
        MonoSingleton<GameSchedulerManager>.instance.SyncScheduleWork( (int)eScheduleType.AdsCarryFish, (int)eAdsSystem.SellCarryFish );
        MonoSingleton<GameSchedulerManager>.instance.SyncScheduleTime( (int)eScheduleType.AdsCarryFish, (int)eAdsSystem.SellCarryFish );   // 알림 시간 갱신.
    }

}
