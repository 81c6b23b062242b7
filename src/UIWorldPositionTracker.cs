/*
 * Keeps this UI element over a world-space transform. Each LateUpdate projects the target's
 * position through the main camera into viewport space and converts that into an anchored position
 * on the root canvas.
 */
using NLib;
using UnityEngine;

public class UIWorldPositionTracker : MonoBehaviour
{
    [SerializeField]
    private Transform m_worldTransform;
    [SerializeField]
    private Canvas m_rootCanvas;

    private RectTransform m_rectCanvas;
    private RectTransform m_rectTransform;
    private Camera m_mainCamera;

    private void Awake()
    {
        // The main camera is cached once, so a camera change later in the scene is not followed.
        m_mainCamera = Camera.main;
        m_rectTransform = GetComponent<RectTransform>();
        m_rectCanvas = m_rootCanvas.GetComponent<RectTransform>();

        Console.assert(m_worldTransform != null);
        Console.assert(m_rectTransform != null);
        Console.assert(m_rootCanvas != null);
        Console.assert(m_rectCanvas != null);
        Console.assert(m_mainCamera != null);
    }

    /// <summary>
    /// LateUpdate runs after Update, so the target's movement in that frame is already applied. A
    /// destroyed target stops the tracking.
    /// </summary>
    void LateUpdate()
    {
        if(m_worldTransform != null)
        {
            m_rectTransform.anchoredPosition = UGUIHelper.viewportToCanvasPosition(m_rectCanvas, m_mainCamera.WorldToViewportPoint(m_worldTransform.position));
        }
    }
}
