using DG.Tweening;
using NLib;
using UnityEngine;

/// <summary>
/// The player's boat with its crew, hook and line. It moves along x between the harbour (x = 0)
/// and moveEndPosX, the equipped boat's range, at the boat's speed times an acceleration that rises
/// while the move panel is held and falls after the release.
/// </summary>
public class Player : MonoBehaviour
{
    /// <summary>Acceleration gained and lost per second (0..1).</summary>
    const float c_accelerationRate = 2f;

    [SerializeField] private Boat m_boat = null;
    [SerializeField] private Crew m_crew = null;
    [SerializeField] private FishHook m_fishHook = null;
    [SerializeField] private FishLine m_fishLine = null;
    [SerializeField] private Transform m_defaultCameraDummy = null;

    private float m_moveEndPosX;
    private float m_acceleration;
    private int m_direction = 1;
    private bool m_isAtMoveEnd;

    public Boat boat { get { return m_boat; } }
    public Crew crew { get { return m_crew; } }
    public FishHook fishHook { get { return m_fishHook; } }
    public FishLine fishLine { get { return m_fishLine; } }
    public Transform defaultCameraDummy { get { return m_defaultCameraDummy; } }
    public Vector3 position { get { return transform.position; } }
    public float moveEndPosX { get { return m_moveEndPosX; } }
    public float acceleration { get { return m_acceleration; } }

    private void Awake()
    {
        Console.assert(m_boat != null);
        Console.assert(m_crew != null);
        Console.assert(m_fishHook != null);
        Console.assert(m_fishLine != null);
        Console.assert(m_defaultCameraDummy != null);
    }

    /// <summary>
    /// Builds the equipped boat and crew and hangs the hook and line from the rod end (as
    /// MsgChangeCrew does).
    /// </summary>
    public void initialize()
    {
        var user = NonMonoSingleton<User>.instance;
        m_boat.initialize(user.userBoat.equipId);
        m_crew.initialize(user.userCrew.equipId);
        m_fishHook.setJointConnectBody(m_crew.rodEndRigidbody);
        m_fishLine.setLine(m_crew.rodEndRigidbody.transform, m_fishHook.transform);
        m_fishHook.attach();
        refreshMoveEndPosX();
    }

    public void refreshMoveEndPosX()
    {
        m_moveEndPosX = NonMonoSingleton<User>.instance.userStatus.boatMove;
    }

    /// <summary>
    /// One frame of boat movement. While pressed the boat speeds up toward direction (-1 left, 1
    /// right), otherwise it slows down. It stops at the harbour and at moveEndPosX; true on the frame
    /// it runs into moveEndPosX.
    /// </summary>
    public bool move(bool pressed, int direction, float deltaTime)
    {
        if (pressed)
        {
            if (direction != m_direction)
            {
                m_direction = direction;
                m_boat.flipParticle(direction < 0);
            }
            m_acceleration = Mathf.Min(1f, m_acceleration + c_accelerationRate * deltaTime);
        }
        else
        {
            m_acceleration = Mathf.Max(0f, m_acceleration - c_accelerationRate * deltaTime);
        }

        var speed = NonMonoSingleton<User>.instance.userStatus.boatSpeed;
        Vector3 pos = transform.position;
        pos.x += m_direction * speed * m_acceleration * deltaTime;

        bool hitEnd = false;
        if (pos.x <= 0f)
        {
            pos.x = 0f;
            m_acceleration = 0f;
        }
        else if (m_moveEndPosX <= pos.x)
        {
            pos.x = m_moveEndPosX;
            m_acceleration = 0f;
            hitEnd = !m_isAtMoveEnd;
        }
        m_isAtMoveEnd = m_moveEndPosX <= pos.x;
        transform.position = pos;
        return hitEnd;
    }

    /// <summary>
    /// Pauses the tweens running on the player (UIObserveMapWindow, while its path drives the camera).
    /// </summary>
    public void pauseTwenner()
    {
        transform.DOPause();
    }

    public void resumeTwenner()
    {
        transform.DOPlay();
    }
}
