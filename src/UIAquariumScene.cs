/*
 * Root UI of the aquarium scene. It initializes the slot and top panels, starts the area title for
 * the aquarium, and runs tutorial 600 when the current aquarium holds at least one fish. Other
 * panels reach the slots, top bar and main canvas through the read-only properties; UIAquariumSafe
 * uses this to refresh the fish layout. setActiveMainPanel shows or hides the main canvas,
 * optionally with a 0.2-second linear fade. onExit loads the Play scene through a loading
 * container.
 */
using DG.Tweening;
using NLib;
using NLib.Loading;
using UnityEngine;
using UnityEngine.UI;

public class UIAquariumScene : UIScene
{
    [SerializeField]
    Canvas              m_mainCanvas;
    [SerializeField]
    UIAquariumSlots     m_uiAquariumSlots;
    [SerializeField]
    UIAreaTitle            m_uiAreaTitle;
    [SerializeField]
    UIAquariumTop       m_uiAquariumTop;

    public UIAquariumTop uiAquariumTop { get { return m_uiAquariumTop; } }
    public UIAquariumSlots uiAquariumSlots { get { return m_uiAquariumSlots; } }
    public Canvas mainCanvas { get { return m_mainCanvas; } }


    private void Awake()
    {
        Console.assert(m_uiAquariumSlots != null);
        Console.assert(m_uiAreaTitle != null);
        Console.assert(m_mainCanvas != null);
        Console.assert(m_uiAquariumTop != null);
    }

    public override void initialize()
    {
        base.initialize();

        m_uiAquariumSlots.initialize();
        m_uiAquariumTop.initialize();
        m_uiAreaTitle.run(eAreaType.Aquarium);

        // The tutorial runs only when the fish count is above zero; with an empty aquarium it is
        // skipped.
        if (0 < NonMonoSingleton<User>.instance.userAquarium.getFishcount(NonMonoSingleton<User>.instance.userInfo.curAquariumId))
        {
            NonMonoSingleton<TutorialManager>.instance.runTutorial(600, false);
        }
    }

    public void setActiveMainPanel(bool active, bool isFade)
    {
        if (active == true && isFade == true)
        {
            // The canvas is enabled before the fade-in starts so the fade is visible.
            m_mainCanvas.enabled = true;
            TweenHelper.fadeCanvasGroup(m_mainCanvas.gameObject, 0.0f, 1.0f, 0.2f, false, Ease.Linear);
        }
        else if (active == false && isFade == true)
        {
            // On fade-out the canvas stays enabled until the tween's completion callback disables
            // it.
            TweenHelper.fadeCanvasGroup(m_mainCanvas.gameObject, 1.0f, 0.0f, 0.2f, false, Ease.Linear, null, () =>
            {
                m_mainCanvas.enabled = false;
            });
        }
        else
        {
            // Without a fade, the enabled state is set directly for both show and hide.
            m_mainCanvas.enabled = active;
        }
    }

    public void onExit()
    {
        {
            GameSceneLoadingContainer loadingContainer = new GameSceneLoadingContainer();

            // The container holds a single load-scene item; start then runs it.
            GameLoadingItemLoadScene loadScene = new GameLoadingItemLoadScene(eScene.Play, new GameLoadSceneData());
            loadingContainer.add(loadScene);

            loadingContainer.start();
        }
    }
}
