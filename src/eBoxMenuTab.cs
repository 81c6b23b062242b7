/// <summary>
/// Tab index of the box menu window (UIBoxMenuWindowCreateData.tabId, UIBoxMenuWindow.setTab).
/// </summary>
public enum eBoxMenuTab
{
    Upgrade = 0,        // rod, reel and line upgrades (tab 0 runs tutorial 400)
}
