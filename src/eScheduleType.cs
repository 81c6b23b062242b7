/// <summary>
/// Scheduler categories (GameSchedulerManager).
/// </summary>
public enum eScheduleType
{
    Fishing = 0,            // fish respawn, id = fish uid
    OpenChest = 1,          // chest respawn, id = chest uid
    Ad = 2,                 // shop free gold cooldown, id = eAdsType.FreeGold
    FishingAquarium = 3,    // aquarium fish filling the safe, id = slot uid
    AquariumFeed = 4,       // aquarium feeding, id = aquarium id
    SUMMON_FISH = 5,        // summon, id = summon table id
    AdsCarryFish = 7,       // selling the fishnet for an ad cooldown, id = eAdsSystem.SellCarryFish
}
