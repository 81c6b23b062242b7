/*
 * Plain loading screen: coShow fades the canvas group from 0 to 1 over 0.3 seconds and waits for
 * the tween to finish, while coHide hides it at once.
 */
using System.Collections;
using UnityEngine;

public class GameUILoading : NLib.Loading.UILoading
{
    [SerializeField]
    private CanvasGroup m_canvasGroup;

    void Awake()
    {
        NLib.Console.assert(m_canvasGroup != null);
        setAlpha(0f);
    }

    protected override IEnumerator coShow()
    {
        bool isDone = false;
        TweenHelper.fadeCanvasGroup(m_canvasGroup, 0f, 1f, 0.3f, true, DG.Tweening.Ease.Linear, null, () => isDone = true);
        while (!isDone)
        {
            yield return null;
        }
    }

    protected override IEnumerator coHide()
    {
        setAlpha(0f);

        yield return null;
    }

    void setAlpha(float alpha)
    {
        m_canvasGroup.alpha = alpha;
    }
}
