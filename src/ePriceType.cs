/// <summary>
/// ShopTable and AquariumSlotTable priceType column.
/// </summary>
public enum ePriceType
{
    Gold = 0,
    Ads = 1,
    InApp = 2,
}
