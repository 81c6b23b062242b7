/*
 * Tab strip for windows. It exposes its select and unselect colours and its description text,
 * collects every UIWindowTabItem beneath it in Awake and refreshes all of their markers.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class UIWindowTab : NLib.UITab
{
    [SerializeField] Color m_selectColor = new Color();
    [SerializeField] Color m_unselectColor = new Color();
    [SerializeField] Text m_textTabDesc = null;

    List<UIWindowTabItem> m_tabItems = new List<UIWindowTabItem>();

    public Text textTabDesc
    {
        get { return m_textTabDesc; }
    }

    public Color selectColor
    {
        get { return m_selectColor; }
    }

    public Color unselectColor
    {
        get { return m_unselectColor; }
    }

    void Awake()
    {
        NLib.Console.assert(null != m_textTabDesc);

        // The true argument includes inactive children; the list is filled in place once, so items
        // added later are not tracked.
        GetComponentsInChildren(true, m_tabItems);

        refreshMarker();
    }

    /// <summary>
    /// Public so markers can be refreshed again after the Awake pass.
    /// </summary>
    public void refreshMarker()
    {
        for (int i = 0; i < m_tabItems.Count; ++i)
        {
            m_tabItems[i].refreshMarker();
        }
    }
}
