using UnityEngine;

namespace NLib
{
    /// <summary>
    /// Positions between the world, the screen and a canvas whose anchors sit at its centre.
    /// </summary>
    public static class UGUIHelper
    {
        /// <summary>
        /// The anchoredPosition on the canvas of a world point seen by the main camera (the canvas
        /// camera when there is no main camera).
        /// </summary>
        public static Vector2 worldToCanvasPosition(Camera canvasCamera, RectTransform canvasRect, Vector3 worldPosition)
        {
            Camera camera = (Camera.main != null) ? Camera.main : canvasCamera;

            return viewportToCanvasPosition(canvasRect, camera.WorldToViewportPoint(worldPosition));
        }

        /// <summary>
        /// Viewport (0..1, 0..1) to anchoredPosition: (0.5, 0.5) is the canvas centre.
        /// </summary>
        public static Vector2 viewportToCanvasPosition(RectTransform canvasRect, Vector3 viewportPosition)
        {
            Vector2 size = canvasRect.sizeDelta;

            return new Vector2((viewportPosition.x - 0.5f) * size.x, (viewportPosition.y - 0.5f) * size.y);
        }

        /// <summary>
        /// The world position under the mouse on the canvas plane. An overlay canvas (no camera)
        /// lies on the screen, so the screen position is its world position.
        /// </summary>
        public static Vector3 mouseToScreenSpacePosition(Canvas canvas)
        {
            Vector3 mouse = Input.mousePosition;

            if (canvas == null || canvas.worldCamera == null)
            {
                return mouse;
            }

            mouse.z = canvas.planeDistance;

            return canvas.worldCamera.ScreenToWorldPoint(mouse);
        }
    }
}
