/*
 * Mini quest panel that sets up its first layout item for the Normal quest slot, and on refresh
 * updates every item before running the base panel refresh.
 */
using System.Collections.Generic;
using UnityEngine;
using NLib;
using NLib.Extension;
using NLib.Utils;
using GameSystem;
using NLib.Situation;


public class UIQuestMini : UIPanel
{
    [SerializeField] List<UIQuestMiniLayoutGroupItem> m_questLayoutItems = new List<UIQuestMiniLayoutGroupItem>();

    private void Awake()
    {
        // Later code indexes the list directly, so at least one item must be assigned in the
        // inspector.
        Console.assert(0 < m_questLayoutItems.Count);
    }

    public override void initialize()
    {
        var createData = new UIQuestMiniLayoutGroupItemCreateData();
        createData._eQuestSlot = eQuestSlot.Normal;

        // Only the first item receives create data; any further items are refreshed but not
        // initialized here.
        m_questLayoutItems[0].initialize(createData);
    }

    public override void refresh()
    {
        for (int i = 0; i < m_questLayoutItems.Count; ++i)
        {
            m_questLayoutItems[i].refresh();
        }

        base.refresh();
    }
}
