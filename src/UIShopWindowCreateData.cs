/// <summary>
/// Window creation data that adds a tabId for the shop window.
/// </summary>
public class UIShopWindowCreateData : UIGameWindowCreateData
{
    public int tabId;
}
