using Action = System.Action;
using NLib;
using UnityEngine;

/// <summary>
/// The hook at the end of the line (tagged eTag.Hook, with a trigger collider that picks up
/// chests). It hangs from the rod end it is joined to, flies on a cast, and is otherwise moved by
/// the fishing states. Fish follow and bite it; the hooked fish hangs from it.
/// </summary>
public class FishHook : MonoBehaviour
{
    /// <summary>How far below the rod end the hook hangs, and how high a cast arcs.</summary>
    const float c_hangLength = 0.5f;
    const float c_arcHeight = 2f;

    [SerializeField] private GameObject m_objHookTrail = null;
    [SerializeField] private GameObject m_objBaitGuardEffect = null;
    [SerializeField] private GameObject m_objHideBaitEffect = null;
    [SerializeField] private GameObject m_objSpecialHookEffect = null;

    private Fish m_hangedFish;
    private bool m_isHide;
    private Rigidbody m_connectBody;        // the rod end the hook hangs from
    private eSizeType m_baitSizeType;       // the bait size its look follows
    private bool m_isAttached;
    private bool m_isThrown;
    private Vector3 m_throwFrom;
    private Vector3 m_throwTo;
    private float m_throwTime;
    private float m_throwDuration;
    private Action m_throwDone;

    public Vector3 position { get { return transform.position; } }
    public Vector2 positionVec2 { get { return transform.getPositionVec2(); } }
    /// <summary>
    /// True while the hide-bait effect is on: fish then show "?" and don't follow.
    /// </summary>
    public bool isHide { get { return m_isHide; } }
    public Fish hangedFish { get { return m_hangedFish; } set { m_hangedFish = value; } }
    public eSizeType baitSizeType { get { return m_baitSizeType; } }

    private void Awake()
    {
        Console.assert(m_objHookTrail != null);
        Console.assert(m_objBaitGuardEffect != null);
        Console.assert(m_objHideBaitEffect != null);
        Console.assert(m_objSpecialHookEffect != null);
    }

    /// <summary>
    /// The biting fish hangs from the hook; Fish.reserveRespawn puts it back under its own parent.
    /// </summary>
    public void hang(Fish fish)
    {
        fish.transform.SetParent(transform);
    }

    /// <summary>
    /// Hangs the hook from the rod end again (it follows the rod end each frame).
    /// </summary>
    public void attach()
    {
        m_isThrown = false;
        m_isAttached = true;
        followConnectBody();
    }

    /// <summary>
    /// Throws the hook in an arc from where it is to `to` over `duration` seconds, then leaves it
    /// there for the fishing states to move and calls `done`.
    /// </summary>
    public void throwTo(Vector3 to, float duration, Action done)
    {
        m_isAttached = false;
        m_isThrown = true;
        m_throwFrom = transform.position;
        m_throwTo = to;
        m_throwTime = 0f;
        m_throwDuration = duration;
        m_throwDone = done;
    }

    private void Update()
    {
        if (!m_isThrown)
            return;

        m_throwTime += Time.deltaTime;
        float t = Mathf.Clamp01(m_throwTime / m_throwDuration);
        Vector3 pos = Vector3.Lerp(m_throwFrom, m_throwTo, t);
        pos.y += c_arcHeight * 4f * t * (1f - t);
        transform.position = pos;
        if (1f <= t)
        {
            m_isThrown = false;
            Action done = m_throwDone;
            m_throwDone = null;
            if (done != null)
                done();
        }
    }

    private void LateUpdate()
    {
        if (m_isAttached)
            followConnectBody();
    }

    private void followConnectBody()
    {
        if (m_connectBody != null)
            transform.position = m_connectBody.position + Vector3.down * c_hangLength;
    }

    public void setActiveHookTrail(bool active)
    {
        m_objHookTrail.SetActive(active);
    }

    public void setJointConnectBody(Rigidbody body)
    {
        m_connectBody = body;
    }

    public void setActiveBaitGuardEffect(bool active)
    {
        m_objBaitGuardEffect.SetActive(active);
    }

    public void setActiveHideBaitEffect(bool active)
    {
        m_isHide = active;
        m_objHideBaitEffect.SetActive(active);
    }

    public void setActiveSpecialHookEffect(bool active)
    {
        m_objSpecialHookEffect.SetActive(active);
    }

    /// <summary>
    /// Sent with the bait size (MsgRefreshBaitColor); the bait's look follows it.
    /// </summary>
    public void setColorBySizeType(eSizeType type)
    {
        m_baitSizeType = type;
    }
}
