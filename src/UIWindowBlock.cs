/*
 * Makes a UI element report pointer release to a single callback that can be swapped, forcing its
 * Image to be a raycast target so it receives pointer events.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class UIWindowBlock : MonoBehaviour , IPointerClickHandler, IPointerUpHandler
{
    private bool m_isClicked = false;
    private System.Action m_callback;

    private void Awake()
    {
        var rayTargetImage = GetComponent<Image>();
        if (rayTargetImage != null)
        {
            rayTargetImage.raycastTarget = true;
        }
    }

    public void setOnClick(System.Action callback)
    {
        m_callback = callback;
    }

    public void OnPointerClick(PointerEventData eventData)
    {
    }


    public void OnPointerUp(PointerEventData eventData)
    {
        // Fires on release, not click; with no callback set, nothing happens.
        if (m_callback != null)
        {
            m_callback();
        }
    }



}
