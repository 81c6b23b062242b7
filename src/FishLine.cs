using UnityEngine;

/// <summary>
/// The fishing line between the rod end and the hook.
/// </summary>
public class FishLine : MonoBehaviour
{
    private Transform m_rodEnd;
    private Transform m_hook;

    public void setLine(Transform rodEnd, Transform hook)
    {
        m_rodEnd = rodEnd;
        m_hook = hook;
    }
}
