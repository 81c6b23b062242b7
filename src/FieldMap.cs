/*
 * Base class for playable fields: it holds the inspector-set area, picks random points in it, and
 * gives subclasses initialize, update and Dispose(bool) hooks.
 */
using UnityEngine;

public class FieldMap : MonoBehaviour, System.IDisposable
{
    [SerializeField]
    private Rect m_fieldArea;
    public Rect fieldArea
    {
        get { return m_fieldArea; }
    }

    public virtual void initialize()
    {

    }

    protected Vector3 getRandPosition()
    {
        Vector3 randPosition = Vector3.zero;
        // Center x 0, width 10: a random offset from 0 to 10 minus 5 lands between -5 and 5; z
        // stays 0.
        randPosition.x = m_fieldArea.center.x + NLib.SystemRandom.range(0f, m_fieldArea.size.x) - m_fieldArea.size.x / 2.0f;
        randPosition.y = m_fieldArea.center.y + NLib.SystemRandom.range(0f, m_fieldArea.size.y) - m_fieldArea.size.y / 2.0f;

        return randPosition;
    }

    public virtual void update()
    {

    }

    public void Dispose()
    {
        Dispose(true);
    }

    protected virtual void Dispose(bool disposing)
    {
        if (disposing)
        {
            UnityEngine.Object.Destroy(gameObject);
        }
    }
}
