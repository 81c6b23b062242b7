/// <summary>
/// Table keys of GameTableManager.
/// </summary>
public enum eTable
{
    /// <summary>
    /// Values run from 0 to 24 without gaps and are set explicitly, so inserting a member in the
    /// middle would not shift the keys of the others.
    /// </summary>
    String = 0,
    Fish = 1,
    Map = 2,
    OptionItem = 3,
    Crew = 4,
    Boat = 5,
    Resource = 6,
    Common = 7,
    Chest = 8,
    Quest = 9,
    Summon = 10,
    AdsId = 11,
    AdsSystem = 12,
    InApp = 13,
    Shop = 14,
    Reward = 15,
    RewardPackage = 16,
    Rod = 17,
    Reel = 18,
    FishLine = 19,
    Aquarium = 20,
    AquariumSlot = 21,
    Achievements = 22,
    DailyReserve = 23,
    Tutorial = 24,
}
