using UnityEngine;

/// <summary>
/// The fishing line between the rod end and the hook.
/// </summary>
public class FishLine : MonoBehaviour
{
    private Transform m_rodEnd;
    private Transform m_hook;

    public Transform rodEnd { get { return m_rodEnd; } }
    public Transform hook { get { return m_hook; } }

    public void setLine(Transform rodEnd, Transform hook)
    {
        m_rodEnd = rodEnd;
        m_hook = hook;
    }
}
