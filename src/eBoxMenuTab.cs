/// <summary>
/// Tab index of the box menu window (UIBoxMenuWindowCreateData.tabId, UIBoxMenuWindow.setTab).
/// </summary>
public enum eBoxMenuTab
{
}
