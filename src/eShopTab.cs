/// <summary>
/// Tab index of the shop window (UIShopWindowCreateData.tabId, UIShopWindow.setTab).
/// </summary>
public enum eShopTab
{
    Special = 0,        // gold, in-app, ads and no-ads items
}
