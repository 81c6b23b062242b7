using UnityEngine;

/// <summary>
/// The scene camera (tagged MainCamera): it follows a target dummy and can blur what is behind a
/// window. Other camera states come with the fishing issue.
/// </summary>
public class CameraController : MonoBehaviour
{
    public enum eCamera
    {
        /// <summary>Follow the given target (the player's default camera dummy).</summary>
        None,
    }

    private eCamera m_type;
    private Transform m_target;
    private bool m_isBlurred;

    public eCamera type { get { return m_type; } }
    public Transform target { get { return m_target; } }
    public bool isBlurred { get { return m_isBlurred; } }

    public void setStateCase(eCamera type, Transform target, params object[] args)
    {
        m_type = type;
        m_target = target;
    }

    public void setActiveBlur(bool active)
    {
        m_isBlurred = active;
    }

    private void LateUpdate()
    {
        if (m_type == eCamera.None && m_target != null)
        {
            var pos = transform.position;
            pos.x = m_target.position.x;
            pos.y = m_target.position.y;
            transform.position = pos;
        }
    }
}
