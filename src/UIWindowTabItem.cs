/*
 * Tab button for window tabs. Selecting it fades the label from translucent black to white, fades
 * in its content panel while sliding it up 25 units into its recorded default position, and writes
 * its description string into the owning UIWindowTab's description text. Unselecting reverses the
 * label fade and fades the panel out, with the final callback deactivating it. A marker is kept
 * just left of the tab whenever layout runs. Subclasses override refreshMarker to decide whether
 * the marker shows.
 */
using DG.Tweening;
using NLib;
using UnityEngine;
using UnityEngine.UI;

public class UIWindowTabItem : UITabItem, ILayoutController
{
    [SerializeField]
    private Text m_textTabName;
    [SerializeField]
    private GameObject m_objTabWindow;
    [SerializeField]
    private int m_tabDescStringId;
    [SerializeField]
    private RectTransform m_uiMarker;

    private Vector2 m_defaultTabWindowPos;

    private void Awake()
    {
        Console.assert(m_objTabWindow != null);
        Console.assert(m_textTabName != null);
        Console.assert(m_uiMarker != null);

        // The panel's rest position is recorded before any tween moves it, so every select slides
        // back to the same spot.
        m_defaultTabWindowPos = m_objTabWindow.GetComponent<RectTransform>().anchoredPosition;
    }

    public override void initialize(UITab tab)
    {
        base.initialize(tab);
    }

    /// <summary>
    /// Unity's layout system calls this during a horizontal layout pass, which keeps the marker
    /// placed as the tab width changes.
    /// </summary>
    public void SetLayoutHorizontal()
    {
        rePosingMarker();
    }

    public void SetLayoutVertical()
    {

    }

    public void rePosingMarker()
    {
        var myRect = GetComponent<RectTransform>();
        // The marker sits half the tab width plus 20 units left of the anchor and 5 units down.
        // For a width of 200, the position is (-120, -5).
        var newPos = new Vector2(myRect.sizeDelta.x * 0.5f * -1 - 20.0f, -5.0f);

        m_uiMarker.anchoredPosition = newPos;
    }

    public override void select()
    {
        base.select();

        TweenHelper.fadeTextColor(m_textTabName, new Color(0.0f, 0.0f, 0.0f, 0.3f), new Color(1.0f, 1.0f, 1.0f, 1.0f), 0.2f, true, Ease.Linear);
        TweenHelper.fadeCanvasGroup(m_objTabWindow, 0.0f, 1.0f, 0.5f, true, Ease.OutQuad, () =>
        {
            m_objTabWindow.SetActive(true);
        });

        // Assumes the owning tab is a UIWindowTab; any other owner makes windowTab null.
        var windowTab = tab as UIWindowTab;

        // Every tab item must have a positive description string id set.
        Console.assert(0 < m_tabDescStringId);
        windowTab.textTabDesc.setText(StringHelper.get(m_tabDescStringId));

        // The panel starts 25 units below its rest position and slides up into it.
        var newPos = new Vector2(m_defaultTabWindowPos.x, m_defaultTabWindowPos.y - 25.0f);
        TweenHelper.moveRectTransform(m_objTabWindow, newPos, m_defaultTabWindowPos, 0.5f, true, Ease.OutQuad);
    }

    public override void unselect()
    {
        base.unselect();

        TweenHelper.fadeTextColor(m_textTabName, new Color(1.0f, 1.0f, 1.0f, 1.0f), new Color(0.0f, 0.0f, 0.0f, 0.3f), 0.2f, true, Ease.Linear);
        TweenHelper.fadeCanvasGroup(m_objTabWindow, 1.0f, 0.0f, 0.5f, true, Ease.OutQuad, () =>
        {

        }, () =>
        {
            // The panel is deactivated in the second callback, so it leaves the hierarchy only
            // after the fade is done.
            m_objTabWindow.SetActive(false);
        });
    }

    public void setActiveMarker(bool active)
    {
        m_uiMarker.gameObject.SetActive(active);
    }

    /// <summary>
    /// The base version does nothing, so plain tabs leave their marker as it is.
    /// </summary>
    public virtual void refreshMarker()
    {

    }
}
