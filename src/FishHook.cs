using NLib;
using UnityEngine;

/// <summary>
/// The hook at the end of the line (tagged eTag.Hook). Fish follow and bite it; the hooked fish
/// hangs from it. Its motion (cast, sink, reel) comes with the fishing issue.
/// </summary>
public class FishHook : MonoBehaviour
{
    [SerializeField] private GameObject m_objHookTrail = null;
    [SerializeField] private GameObject m_objBaitGuardEffect = null;
    [SerializeField] private GameObject m_objHideBaitEffect = null;
    [SerializeField] private GameObject m_objSpecialHookEffect = null;

    private Fish m_hangedFish;
    private bool m_isHide;
    private Rigidbody m_connectBody;        // the rod end the hook hangs from (read by the hook's motion)
    private eSizeType m_baitSizeType;       // the bait size its look follows

    public Vector3 position { get { return transform.position; } }
    public Vector2 positionVec2 { get { return transform.getPositionVec2(); } }
    /// <summary>
    /// True while the hide-bait effect is on: fish then show "?" and don't follow.
    /// </summary>
    public bool isHide { get { return m_isHide; } }
    public Fish hangedFish { get { return m_hangedFish; } set { m_hangedFish = value; } }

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
