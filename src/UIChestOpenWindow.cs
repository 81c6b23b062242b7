/*
 * Plays a chest-opening animation over a blurred screen with the main panel hidden, and tints the
 * chest mesh silver or gold according to the chest type. onEnd closes the window immediately and
 * passes on the callback taken from the create data.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class UIChestOpenWindowCreateData : UIGameWindowCreateData
{
    public eChest chestType = eChest.NormalSilver;
}

public class UIChestOpenWindow : UIGameWindow
{
    [SerializeField]
    private Animator m_animator = null;
    [SerializeField]
    private SkinnedMeshRenderer m_meshRenderer = null;
    [SerializeField]
    private Material m_matSilver = null;
    [SerializeField]
    private Material m_matGold = null;

    private Action m_closeCallback = null;
    private eChest m_chestType = eChest.NormalSilver;

    public UIChestOpenWindow()
    {

    }

    void Awake()
    {
        NLib.Console.assert(m_animator != null);
        NLib.Console.assert(m_meshRenderer != null);
        NLib.Console.assert(m_matGold != null);
        NLib.Console.assert(m_matSilver != null);
    }

    public override void initialize(NLib.UIWindowCreateData createData)
    {
        base.initialize(createData);

        UIChestOpenWindowCreateData uiChestOpenWindowCreateData = createData as UIChestOpenWindowCreateData;

        m_chestType = uiChestOpenWindowCreateData.chestType;
        m_closeCallback = uiChestOpenWindowCreateData.closeCallback;

        NLib.MonoSingleton<GameMsgManager>.instance.addMsg(new MsgSetActiveBlur(true));
        NLib.MonoSingleton<GameMsgManager>.instance.addMsg(new MsgUISetActiveMainPanel(false, false));

        // The material is chosen by the enum name's suffix, so an eChest value ending in neither
        // "Silver" nor "Gold" keeps the mesh's current material.
        if (m_chestType.ToString().EndsWith("Silver"))
        {
            m_meshRenderer.material = m_matSilver;
        }
        else if (m_chestType.ToString().EndsWith("Gold"))
        {
            m_meshRenderer.material = m_matGold;
        }
    }


    public void onEnd()
    {
        onCloseImmediate(m_closeCallback);
    }
}
