/*
 * Game-scene loading screen that lets only one load run at a time through
 * GameSceneManager.isLoading. start waits until that flag is clear, sets it, then hands off to the
 * base loader; the flag is cleared only when coHide's final fade completes. coHide first waits
 * until setProgress has seen progress reach 1 and finished fading the image group.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class GameSceneUILoading : NLib.Loading.UILoading
{
    [SerializeField]
    private CanvasGroup m_canvasGroup;
    [SerializeField]
    private CanvasGroup m_imageCanvasGroup;
    private bool m_isDone;

    private void Awake()
    {
        NLib.Console.assert(m_canvasGroup != null);
        NLib.Console.assert(m_imageCanvasGroup != null);
        setAlpha(0f);

        // Scene전환시에 timeScale을 원래값으로 되돌려준다.
        Time.timeScale = 1f;
    }

    public override void start(NLib.Loading.LoadingContainer loadingContainer)
    {
        StartCoroutine(coWaitStart(loadingContainer));
    }

    IEnumerator coWaitStart(NLib.Loading.LoadingContainer loadingContainer)
    {
        while (NLib.MonoSingleton<GameSceneManager>.instance.isLoading)
        {
            yield return null;
        }

        // Claimed before the base start so another loading screen keeps waiting in the loop above.
        NLib.MonoSingleton<GameSceneManager>.instance.isLoading = true;

        base.start(loadingContainer);
    }

    protected override IEnumerator coShow()
    {
        yield return NLib.CoroutineHelper.coFadeOutAlpha(0.5f, (a, isDone) => setAlpha(a));
    }

    protected override IEnumerator coHide()
    {
        while (!m_isDone)
        {
            yield return null;
        }

        yield return NLib.CoroutineHelper.coFadeInAlpha(0.5f, (a, isDone) =>
        {
            setAlpha(a);
            if (isDone)
            {
                NLib.MonoSingleton<GameSceneManager>.instance.isLoading = false;
            }
        });
    }

    void setAlpha(float alpha)
    {
        m_canvasGroup.alpha = alpha;
    }

    protected override void setProgress(float progress)
    {
        // Each call at 1 or above starts another image fade; m_isDone turns true when one
        // finishes.
        if(1f <= progress)
        {
            StartCoroutine(NLib.CoroutineHelper.coFadeInAlpha(0.5f, (a, isDone) =>
            {
                m_imageCanvasGroup.alpha = a;
                if (isDone)
                {
                    m_isDone = isDone;
                }
            }));
        }
    }
}
