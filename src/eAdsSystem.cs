/// <summary>
/// AdsSystemTable row ids: one row per place in the game that shows an ad.
/// </summary>
public enum eAdsSystem
{
    FishingSuccess = 1,
    ShopFreeGold = 2,
    SellCarryFish = 3,
    RecoveryBait = 4,
    Upgrade = 5,
    OpenGoldChest = 6,
    CompleteQuest = 7,
    SkipQuest = 8,
    AquariumFeed = 9,
}

/// <summary>
/// Ad-gated rewards that keep a cooldown; the value is the AdsSystemTable row id (and the free-gold
/// shop row's adsSystemId).
/// </summary>
public enum eAdsType
{
    FreeGold = eAdsSystem.ShopFreeGold,
}
