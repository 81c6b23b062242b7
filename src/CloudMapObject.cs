/*
 * Slides a cloud from a start marker toward an end marker at moveSpeed units per second and snaps
 * it back to the start once it passes the end on the x axis, so it loops.
 */
using UnityEngine;

public class CloudMapObject : MonoBehaviour
{
    [SerializeField]
    private Transform m_transformCloud;
    [SerializeField]
    private Transform m_transformStart;
    [SerializeField]
    private Transform m_transformEnd;
    [SerializeField]
    private float moveSpeed = 10.0f;

    private Vector3 m_startPos;
    private Vector3 m_endPos;

    void Awake()
    {
        NLib.Console.assert(m_transformStart != null);
        NLib.Console.assert(m_transformEnd != null);
        NLib.Console.assert(m_transformCloud != null);
    }

    void Update()
    {
        // The direction is rebuilt from the two markers every frame, so moving a marker changes
        // the path at once.
        m_transformCloud.Translate((m_transformEnd.position - m_transformStart.position).normalized * moveSpeed * Time.deltaTime);

        // With start x 0 and end x 10 the cloud resets once its x exceeds 10; if both x values are
        // equal, neither branch runs and it never resets.
        if(m_transformStart.position.x < m_transformEnd.position.x)
        {
            if (m_transformEnd.position.x < m_transformCloud.position.x)
            {
                m_transformCloud.position = m_transformStart.position;
            }
        }
        else if (m_transformEnd.position.x < m_transformStart.position.x)
        {
            if (m_transformCloud.position.x < m_transformEnd.position.x)
            {
                m_transformCloud.position = m_transformStart.position;
            }
        }
    }
}
