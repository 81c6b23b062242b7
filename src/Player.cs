using DG.Tweening;
using NLib;
using UnityEngine;

/// <summary>
/// The player's boat with its crew, hook and line. Its horizontal movement (speed, range, the
/// acceleration read by the observe tutorial) comes with the boat-movement issue: until then it
/// stands still at x = 0.
/// </summary>
public class Player : MonoBehaviour
{
    [SerializeField] private Boat m_boat = null;
    [SerializeField] private Crew m_crew = null;
    [SerializeField] private FishHook m_fishHook = null;
    [SerializeField] private FishLine m_fishLine = null;
    [SerializeField] private Transform m_defaultCameraDummy = null;

    private float m_moveEndPosX;
    private float m_acceleration;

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
