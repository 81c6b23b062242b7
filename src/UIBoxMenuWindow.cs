/*
 * Box menu window with tabs and an upgrade layout group. Selecting tab 0 starts tutorial 400. Tab
 * 0's marker lights whenever the rod, reel or fish line can be upgraded. Initialization sets up
 * the tab, then the upgrade group, and only then selects the requested tab, followed by refresh
 * and a marker update. The window exposes the upgrade group and lets callers switch tabs by
 * eBoxMenuTab.
 */
using NLib;
using UnityEngine;
using UnityEngine.UI;

public class UIBoxMenuTabItem : UIWindowTabItem
{
    public override void select()
    {
        base.select();

        if (id == 0)
        {
            TutorialManager.instance.runTutorial(400);
        }
    }

    public override void refreshMarker()
    {
        if (id == 0)
        {
            // Any one of the three gear types being upgradable is enough to show the marker.
            if (User.instance.userRod.canUpgrade() || User.instance.userReel.canUpgrade() || User.instance.userFishLine.canUpgrade())
            {
                setActiveMarker(true);
            }
            else
            {
                setActiveMarker(false);
            }
        }
    }
}

public class UIBoxMenuWindowCreateData : UIGameWindowCreateData
{
    public int tabId;
}

public class UIBoxMenuWindow : UIGameWindow
{
    public UIUpgradeLayoutGroup uiUpgradeLayoutGroup
    {
        get { return m_uiUpgradeLayoutGroup; }
    }

    [SerializeField]
    private UIWindowTab m_tab;

    [Space]
    [SerializeField]
    private UIUpgradeLayoutGroup m_uiUpgradeLayoutGroup;

    private void Awake()
    {
        Console.assert(m_tab != null);
        Console.assert(m_uiUpgradeLayoutGroup != null);
    }

    public override void initialize(UIWindowCreateData createData)
    {
        base.initialize(createData);

        var enhanceWindowCreateData = createData as UIBoxMenuWindowCreateData;

        m_tab.initialize();
        m_uiUpgradeLayoutGroup.initialize(new UILayoutGroupCreateData());
        // The tab is selected after the upgrade group is initialized, so it is set up before any
        // tab is shown.
        m_tab.setTab(enhanceWindowCreateData.tabId);

        refresh();
        refreshMarker();
    }

    /// <summary>
    /// The enum value is passed through as the integer tab id, so enum values must match the tab
    /// ids.
    /// </summary>
    public void setTab(eBoxMenuTab tab)
    {
        m_tab.setTab((int)tab);
    }

    public void refreshMarker()
    {
        m_tab.refreshMarker();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            // When disposing, the upgrade group is disposed before the base window.
            m_uiUpgradeLayoutGroup.Dispose();

            base.Dispose(disposing);
        }
    }
}
