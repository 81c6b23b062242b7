/// <summary>
/// Save sections; the name is the PlayerPrefs key of the section.
/// </summary>
public enum eUserDataKey
{
    Info,
    Currency,
    OptionItem,
    Chest,
    Crew,
    Boat,
    Catalog,
    Carry,
    Map,
    Quest,
    Rod,
    Reel,
    FishLine,
    Aquarium,
    DailyReserve,
    Tutorial,
    ShopFreeGold,
    ContinuousLoginBait,
}
