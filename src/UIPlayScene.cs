/*
 * Root UI of the play scene. It holds serialized references to its sub-panels and exposes them
 * through read-only properties. initialize sets the starting state: the main canvas, water depth,
 * area title and casting gauge are hidden. The setters switch groups of panels on and off: the
 * whole main canvas, or the top and bottom fishing parts when moving or fishing. The move and
 * fishing setters, like initialize, hide the move guide while the Charged tutorial step is not
 * completed.
 */
using System;
using UnityEngine;
using UnityEngine.Serialization;
using NLib;

public class UIPlayScene : UIScene
{
    [SerializeField] Canvas m_mainCanvas;
    [SerializeField] UIPlayTop m_uiPlayTop = null;
    [SerializeField] UIPlayBottom m_uiPlayBottom = null;
    [SerializeField] RectTransform m_gainItemHolder;
    [SerializeField] RectTransform m_triggerTextHolder;
    [SerializeField] UIPlayCastingPowerGauge m_uiPlayCastingPowerGauge = null;
    [SerializeField] UITouchPanel m_uiMoveTouchPanel = null;
    [SerializeField] UIWaterDepth m_uiWaterDepth = null;
    [SerializeField] UITitle m_uiTitle = null;
    [SerializeField] UIAreaTitle m_uiAreaTitle = null;
    [SerializeField] UITipWordBubble m_uiTipWordBubble = null;
    [SerializeField] UIMoveGuide m_uiMoveGuide;

    public Canvas mainCanvas
    {
        get { return m_mainCanvas; }
    }

    public UIPlayCastingPowerGauge uiPlayCastingPowerGauge
    {
        get { return m_uiPlayCastingPowerGauge; }
    }

    public UIPlayBottom uiPlayBottom
    {
        get { return m_uiPlayBottom; }
    }

    public UIPlayTop uiPlayTop
    {
        get { return m_uiPlayTop; }
    }

    public UITouchPanel uiMoveTouchPanel
    {
        get { return m_uiMoveTouchPanel; }
    }

    public UIWaterDepth uiWaterDepth
    {
        get { return m_uiWaterDepth; }
    }

    public UITitle uiTitle
    {
        get { return m_uiTitle; }
    }

    public UIAreaTitle uiAreaTitle
    {
        get { return m_uiAreaTitle; }
    }

    public UIMoveGuide uiMoveGuide
    {
        get { return m_uiMoveGuide; }
    }

    public RectTransform gainItemHolder
    {
        get { return m_gainItemHolder; }
    }

    public RectTransform triggerTextHolder
    {
        get { return m_triggerTextHolder; }
    }

    /// <summary>
    /// Fails fast on any reference left unassigned in the inspector; the property getters return
    /// these fields unchecked.
    /// </summary>
    void Awake()
    {
        NLib.Console.assert(null != m_mainCanvas);
        NLib.Console.assert(null != uiPlayCastingPowerGauge);
        NLib.Console.assert(null != m_uiPlayBottom);
        NLib.Console.assert(null != m_uiPlayTop);
        NLib.Console.assert(null != m_uiMoveTouchPanel);
        NLib.Console.assert(null != m_uiTitle);
        NLib.Console.assert(null != m_uiWaterDepth);
        NLib.Console.assert(null != m_uiAreaTitle);
        NLib.Console.assert(null != m_uiTipWordBubble);
        NLib.Console.assert(null != m_uiMoveGuide);
        NLib.Console.assert(null != m_gainItemHolder);
        NLib.Console.assert(null != m_triggerTextHolder);
    }

    public override void initialize()
    {
        base.initialize();

		m_uiPlayTop.initialize();
		m_uiPlayBottom.initialize();
        // Hides the main canvas immediately, with no fade.
        setActiveMainPanel(false, false);
        m_uiWaterDepth.setActive(false);
        m_uiAreaTitle.setActive(false);
        uiPlayCastingPowerGauge.gameObject.SetActive(false);
        if (!User.instance.userTutorial.isCompleted((int)eTutorialProgress.Charged))
        {
            uiMoveGuide.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Fading in enables the canvas before the fade so the fade is visible. Fading out disables the
    /// canvas and the fishing button effect only in the fade's completion callback. Without a fade,
    /// every part switches at once. The chest notificator's interactability always changes at once.
    /// </summary>
    public void setActiveMainPanel(bool active, bool isFade)
    {
        if (active && isFade)
        {
            mainCanvas.enabled = true;
            m_uiPlayBottom.uiPlayFishingButton.setActiveEffect(true);
            m_uiPlayTop.uiPlayChestNotificator.interactable(true, false, 0.2f);
            TweenHelper.fadeCanvasGroup(mainCanvas.gameObject, 0f, 1f, 0.2f);
        }
        else if (!active && isFade)
        {
			TweenHelper.fadeCanvasGroup(mainCanvas.gameObject, 1f, 0f, 0.2f, false, DG.Tweening.Ease.Linear, null, () =>
			{
				mainCanvas.enabled = false;
				m_uiPlayBottom.uiPlayFishingButton.setActiveEffect(false);
			});
			m_uiPlayTop.uiPlayChestNotificator.interactable(false, false, 0.2f);
        }
        else
        {
			mainCanvas.enabled = active;
			m_uiPlayBottom.uiPlayFishingButton.setActiveEffect(active);
			m_uiPlayTop.uiPlayChestNotificator.interactable(active, false, 0.2f);
        }
	}

    /// <summary>
    /// Unlike setActiveMainPanelByFishing, this also shows or hides the fishing button and leaves
    /// the tip bubble alone.
    /// </summary>
    public void setActiveMainPanelByMove(bool active, bool isFade)
    {
        m_uiPlayBottom.setActivePanelByFishing(active, isFade, 0.2f);
        m_uiPlayBottom.uiPlayFishingButton.setActive(active);
        m_uiPlayTop.setActivePanelByFishing(active, isFade, 0.2f);
        m_uiMoveGuide.gameObject.SetActive(active);

        // Runs after the guide is switched on, so the tutorial rule wins over active = true.
        if (!User.instance.userTutorial.isCompleted((int)eTutorialProgress.Charged))
        {
            uiMoveGuide.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Like setActiveMainPanelByMove, but it toggles the tip bubble instead of the fishing button.
    /// </summary>
    public void setActiveMainPanelByFishing(bool active, bool isFade)
    {
        m_uiPlayBottom.setActivePanelByFishing(active, isFade, 0.2f);
        m_uiPlayTop.setActivePanelByFishing(active, isFade, 0.2f);
        m_uiTipWordBubble.gameObject.SetActive(active);
        m_uiMoveGuide.gameObject.SetActive(active);

        if (!User.instance.userTutorial.isCompleted((int)eTutorialProgress.Charged))
        {
            uiMoveGuide.gameObject.SetActive(false);
        }
    }

    public void onOpenAquarium()
    {
        // The load is queued as a message for GameMsgManager rather than started here.
        GameMsgManager.instance.addMsg(new MsgLoadScenePlayToAquarium());
    }
}
