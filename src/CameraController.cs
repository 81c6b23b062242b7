using UnityEngine;

/// <summary>
/// The scene camera (tagged MainCamera): it follows a target dummy and can blur what is behind a
/// window.
/// </summary>
public class CameraController : MonoBehaviour
{
    public enum eCamera
    {
        /// <summary>Follow the given target (the player's default camera dummy).</summary>
        None,
    }

    private Transform m_target;
    private bool m_isBlurred;

    public bool isBlurred { get { return m_isBlurred; } }

    public void setStateCase(eCamera type, Transform target, params object[] args)
    {
        m_target = target;
    }

    public void setActiveBlur(bool active)
    {
        m_isBlurred = active;
    }

    private void LateUpdate()
    {
        if (m_target != null)
        {
            var pos = transform.position;
            pos.x = m_target.position.x;
            pos.y = m_target.position.y;
            transform.position = pos;
        }
    }
}
