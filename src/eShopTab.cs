/// <summary>
/// Tab index of the shop window (UIShopWindowCreateData.tabId, UIShopWindow.setTab). The bottom
/// bar opens tab 0; the play info's gold button (tab 3) and the not-enough-gold window open Special.
/// </summary>
public enum eShopTab
{
    Crew = 0,
    Boat = 1,
    OptionItem = 2,
    Special = 3,        // gold, in-app, ads and no-ads items
}
