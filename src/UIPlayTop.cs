/*
 * Top bar of the play scene, holding the player info, chest notificator, equipped option items,
 * mini quest list and an option button. initialize sets up each child and hides the bar while the
 * Charged tutorial step is not completed. setActivePanel shows or hides the whole bar through this
 * object's CanvasGroup. setActivePanelByFishing covers only the fishing part, which has its own
 * CanvasGroup. Both can fade, and both keep the player info hidden until that tutorial step is
 * done.
 */
using System;
using UnityEngine;
using UnityEngine.UI;


public class UIPlayTop : NLib.UIPanel
{
    [SerializeField] UIPlayInfo m_uiPlayInfo = default;
    [SerializeField] UIPlayChestNotificator m_uiPlayChestNotificator = default;
    [SerializeField] UIEquippedOptionItemLayoutGroup m_uiEquippedOptionItemLayoutGroup = null;
    [SerializeField] UIQuestMiniLayoutGroup m_uiQuestMiniLayoutGroup = null;
    [SerializeField] Button m_btnOption = null;
    [SerializeField] CanvasGroup m_fishingPanelCanvasGroup = null;

    public UIEquippedOptionItemLayoutGroup uiEquippedOptionItemLayoutGroup
    {
        get { return m_uiEquippedOptionItemLayoutGroup; }
    }

    public UIPlayInfo uiPlayInfo
    {
        get { return m_uiPlayInfo; }
    }

    public UIPlayChestNotificator uiPlayChestNotificator
    {
        get { return m_uiPlayChestNotificator; }
    }

    public UIQuestMiniLayoutGroup uIQuestMiniLayoutGroup
    {
        get { return m_uiQuestMiniLayoutGroup; }
    }

    void Awake()
    {
        NLib.Console.assert(null != m_uiPlayInfo);
        NLib.Console.assert(null != m_uiPlayChestNotificator);
        NLib.Console.assert(null != m_uiEquippedOptionItemLayoutGroup);
        NLib.Console.assert(null != m_btnOption);
        NLib.Console.assert(null != m_fishingPanelCanvasGroup);
        NLib.Console.assert(null != m_uiQuestMiniLayoutGroup);
    }

    public override void initialize()
    {
        base.initialize();

        m_uiPlayInfo.initialize();
        // Each layout group starts from default create data.
        m_uiPlayChestNotificator.initialize(new UILayoutGroupCreateData());
        m_uiEquippedOptionItemLayoutGroup.initialize(new UILayoutGroupCreateData());
        m_uiQuestMiniLayoutGroup.initialize(new UILayoutGroupCreateData());

        if (!User.instance.userTutorial.isCompleted((int)eTutorialProgress.Charged))
        {
            setActivePanel(false, false);
        }
    }

    public void onOpenOptionWindow()
    {
        GameUIManager.instance.openOptionWindow(new UIOptionWindowCreateData());
    }

    /// <summary>
    /// Fading in enables the children before the fade so they appear during it. Fading out disables
    /// them only in the fade's completion callback. Without a fade they switch at once. The fades
    /// expect a CanvasGroup on this object.
    /// </summary>
    public void setActivePanel(bool active, bool isFade , float fadeTime = 0.2f)
    {
        if (active && isFade)
        {
            m_btnOption.gameObject.SetActive(true);
            m_uiPlayInfo.gameObject.SetActive(true);
            m_uiPlayChestNotificator.gameObject.SetActive(true);
            m_uiQuestMiniLayoutGroup.gameObject.SetActive(true);
            TweenHelper.fadeCanvasGroup(GetComponent<CanvasGroup>(), 0f, 1f, fadeTime);
        }
        else if (!active && isFade)
        {
            TweenHelper.fadeCanvasGroup(GetComponent<CanvasGroup>(), 1f, 0f, fadeTime, false, DG.Tweening.Ease.Linear, null, ()
                =>
            {
                m_btnOption.gameObject.SetActive(false);
                m_uiPlayInfo.gameObject.SetActive(false);
                m_uiPlayChestNotificator.gameObject.SetActive(false);
                m_uiQuestMiniLayoutGroup.gameObject.SetActive(false);
            });
        }
        else
        {
            m_btnOption.gameObject.SetActive(active);
            m_uiPlayInfo.gameObject.SetActive(active);
            m_uiPlayChestNotificator.gameObject.SetActive(active);
            m_uiQuestMiniLayoutGroup.gameObject.SetActive(active);
        }

        // Runs after every branch. On a fade-in it turns the player info off again right after it
        // was turned on.
        if (!User.instance.userTutorial.isCompleted((int)eTutorialProgress.Charged))
        {
            m_uiPlayInfo.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// This branch never deactivates the chest notificator; it only changes its interactability,
    /// while the player info is shown or hidden.
    /// </summary>
    public void setActivePanelByFishing(bool active, bool isFade, float fadeTime = 0.2f)
    {
        if (active && isFade)
        {
            m_uiPlayInfo.gameObject.SetActive(true);
            m_uiPlayChestNotificator.interactable(true, isFade, 0.2f);
            TweenHelper.fadeCanvasGroup(m_fishingPanelCanvasGroup, 0f, 1f, fadeTime);
        }
        else if (!active && isFade)
        {
            TweenHelper.fadeCanvasGroup(m_fishingPanelCanvasGroup, 1f, 0f, fadeTime, false, DG.Tweening.Ease.Linear, null,()
                =>
            {
                m_uiPlayInfo.gameObject.SetActive(false);
            });
            // Interactability changes at once, while the player info waits for the fade to end.
            m_uiPlayChestNotificator.interactable(false, isFade, 0.2f);
        }
        else
        {
            m_uiPlayInfo.gameObject.SetActive(active);
            m_uiPlayChestNotificator.interactable(active, false, 0.2f);
        }

        if (!User.instance.userTutorial.isCompleted((int)eTutorialProgress.Charged))
        {
            m_uiPlayInfo.gameObject.SetActive(false);
        }
    }
}
