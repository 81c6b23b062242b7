/*
 * Shows a chest opening. initialize queues messages that turn on blur and hide the main panel,
 * keeps the callback, and picks the silver or gold material from the chest type's name. onEnd runs
 * any stored callback and then destroys this object.
 */
using NLib;
using UnityEngine;

public class UIChestOpen : MonoBehaviour
{
    [SerializeField] Animator m_animator;
    [SerializeField] SkinnedMeshRenderer m_meshRenderer;
    [SerializeField] Material m_matSilver;
    [SerializeField] Material m_matGold;

    System.Action m_callback;

    void Awake()
    {
        Console.assert(m_animator != null);
        Console.assert(m_meshRenderer != null);
        Console.assert(m_matGold != null);
        Console.assert(m_matSilver != null);
    }

    public void initialize(eChest type, System.Action callback)
    {
        GameMsgManager.instance.addMsg(new MsgSetActiveBlur(true));
        GameMsgManager.instance.addMsg(new MsgUISetActiveMainPanel(false, false));
        
        m_callback = callback;
        // The choice rests on the enum value's name suffix. A type ending in neither keeps the
        // renderer's current material.
        if(type.ToString().EndsWith("Silver"))
        {
            m_meshRenderer.material = m_matSilver;
        }
        else if(type.ToString().EndsWith("Gold"))
        {
            m_meshRenderer.material = m_matGold;
        }
    }

    public void onEnd()
    {
        if(m_callback != null)
        {
            m_callback();
        }
        // The callback runs first, while this object still exists.
        Destroy(gameObject);
    }
}
