using NLib;
using UnityEngine;

/// <summary>
/// The shop: crews, boats, option items and the special page (gold, in-app, ads, no-ads), one tab
/// each (eShopTab). Built like UIBoxMenuWindow; the tab items (UIShopTabItem) light their markers.
/// </summary>
public class UIShopWindow : UIGameWindow
{
    [SerializeField]
    private UIWindowTab m_tab;

    [Space]
    [SerializeField]
    private UICrewLayoutGroup m_uiCrewLayoutGroup;
    [SerializeField]
    private UIBoatLayoutGroup m_uiBoatLayoutGroup;
    [SerializeField]
    private UIOptionItemLayoutGroup m_uiOptionItemLayoutGroup;
    [SerializeField]
    private UIShopLayoutGroup m_uiShopLayoutGroup;

    public UICrewLayoutGroup uiCrewLayoutGroup { get { return m_uiCrewLayoutGroup; } }
    public UIBoatLayoutGroup uiBoatLayoutGroup { get { return m_uiBoatLayoutGroup; } }
    public UIOptionItemLayoutGroup uiOptionItemLayoutGroup { get { return m_uiOptionItemLayoutGroup; } }

    private void Awake()
    {
        Console.assert(m_tab != null);
        Console.assert(m_uiCrewLayoutGroup != null);
        Console.assert(m_uiBoatLayoutGroup != null);
        Console.assert(m_uiOptionItemLayoutGroup != null);
        Console.assert(m_uiShopLayoutGroup != null);
    }

    public override void initialize(UIWindowCreateData createData)
    {
        base.initialize(createData);

        var shopWindowCreateData = createData as UIShopWindowCreateData;

        m_tab.initialize();
        // The groups are built before the tab is selected, so the first tab shown has its content.
        m_uiCrewLayoutGroup.initialize(new UILayoutGroupCreateData());
        m_uiBoatLayoutGroup.initialize(new UILayoutGroupCreateData());
        m_uiOptionItemLayoutGroup.initialize(new UILayoutGroupCreateData());
        m_uiShopLayoutGroup.initialize(new UILayoutGroupCreateData());
        m_tab.setTab(shopWindowCreateData.tabId);

        refreshMarker();
    }

    public void setTab(eShopTab tab)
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
            m_uiCrewLayoutGroup.Dispose();
            m_uiBoatLayoutGroup.Dispose();
            m_uiOptionItemLayoutGroup.Dispose();
            m_uiShopLayoutGroup.Dispose();

            base.Dispose(disposing);
        }
    }
}
