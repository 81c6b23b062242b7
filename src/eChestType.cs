/// <summary>
/// ChestTable chestType column: Normal opens at once, Ads after an ad (unless ads are removed).
/// </summary>
public enum eChestType
{
    None = 0,
    Normal = 1,
    Ads = 2,
}
