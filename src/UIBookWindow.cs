/*
 * Tabbed book window holding quest, catalog and map layout groups. Initialization sets up the tab
 * control, selects the requested tab, initializes all three groups with empty create data, and
 * then refreshes the tab markers. The tab items choose their own marker state from user data: tab
 * 0 reacts to finished quests, tab 3 to maps that were acquired but never entered, and tab 2 is
 * always cleared. Other tab ids leave their marker unchanged.
 */
using NLib;
using UnityEngine;

public class UIBookWindowTabItem : UIWindowTabItem
{
    public override void refreshMarker()
    {
        if(id == 0)
        {
            // The marker is lit if either the normal or the hard quest slot has a completed quest
            // waiting.
            if (User.instance.userQuest.isCompleted(eQuestSlot.Normal) || User.instance.userQuest.isCompleted(eQuestSlot.Hard))
            {
                setActiveMarker(true);
            }
            else
            {
                setActiveMarker(false);
            }
        }
        else if (id == 2)
        {
            setActiveMarker(false);
        }
        else if (id == 3)
        {
            // The marker starts off, and the loop lights it for the first acquired map not yet
            // entered, then stops.
            setActiveMarker(false);

            var enumerator = User.instance.userMap.getEnumerator();
            while (enumerator.MoveNext())
            {
                var map = enumerator.Current.Value;

                if ((map.isAcquired == true) && (map.isEntry == false))
                {
                    setActiveMarker(true);
                    break;
                }
            }
        }
    }
}

public class UIBookWindowCreateData : UIGameWindowCreateData
{
    public int tabId;
}

public class UIBookWindow : UIGameWindow
{
    [SerializeField]
    private UIWindowTab m_tab;

    [SerializeField]
    private UIQuestLayoutGroup m_uiQuestLayoutGroup;
    [SerializeField]
    private UICatalogLayoutGroup m_uICatalogLayoutGroup;
    [SerializeField]
    private UIMapLayoutGroup m_uiMapLayoutGroup;

    private void Awake()
    {
        Console.assert(m_uICatalogLayoutGroup != null);
        Console.assert(m_uiMapLayoutGroup != null);
        Console.assert(m_uiQuestLayoutGroup != null);
    }

    public override void initialize(UIWindowCreateData createData)
    {
        base.initialize(createData);

        var uiBookWindowCreateData = createData as UIBookWindowCreateData;

        m_tab.initialize();
        // The tab to open comes from the create data, which must be a UIBookWindowCreateData or
        // the previous line leaves it null.
        m_tab.setTab(uiBookWindowCreateData.tabId);

        m_uiQuestLayoutGroup.initialize(new UILayoutGroupCreateData());
        m_uICatalogLayoutGroup.initialize(new UILayoutGroupCreateData());
        m_uiMapLayoutGroup.initialize(new UILayoutGroupCreateData());

        // Markers are refreshed after the groups are initialized, so they reflect the current user
        // state as the window opens.
        refreshMarker();
    }

    public void refreshMarker()
    {
        m_tab.refreshMarker();
    }

    public override void onClose()
    {
        base.onClose();
    }
}
