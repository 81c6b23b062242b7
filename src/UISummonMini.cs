/*
 * Mini summon panel that initializes its first layout item with default create data, then on
 * refresh updates each item before the base panel refresh.
 */
using System.Collections.Generic;
using NLib;
using NLib.Extension;
using UnityEngine;

public class UISummonMini : UIPanel
{
    [SerializeField] List<UISummonMiniLayoutGroupItem> m_summonMiniLayoutItems = new List<UISummonMiniLayoutGroupItem>();

    private void Awake()
    {
        Console.assert(0 < m_summonMiniLayoutItems.Count);
    }

    public override void initialize()
    {
        // Index 0 relies on the Awake assertion that the inspector list is non-empty.
        m_summonMiniLayoutItems[0].initialize(new UILayoutGroupItemCreateData());
    }

    public override void refresh()
    {
        for (int i = 0; i < m_summonMiniLayoutItems.Count; ++i)
        {
            m_summonMiniLayoutItems[i].refresh();
        }

        base.refresh();
    }
}
