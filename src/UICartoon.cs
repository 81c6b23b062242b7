/*
 * Plays a cartoon cutscene panel with a skip button that fades in. Awake moves the letterbox
 * blocks to fit the screen shape, starts an input-polling coroutine and schedules the skip button
 * with a 5-second delay. A tap re-shows the button and Escape skips. Skipping marks the cartoon as
 * seen, fades out the music, and fades a cover image in and out while hiding the cut content. It
 * then posts a message that sets the play state to Intro and destroys the panel.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using NLib;

public class UICartoon : UIPanel
{
    [SerializeField] Image m_imgPanel = null;
    [SerializeField] Button m_btnSkip = null;
    [SerializeField] GameObject m_objCutContent = null;
    [SerializeField] RectTransform m_rectTopBlock = null;
    [SerializeField] RectTransform m_rectBottomBlock = null;

    bool m_isTweeningSkipButton = false;

    void Awake()
    {
		NLib.Console.assert(null != m_imgPanel);
		NLib.Console.assert(null != m_btnSkip);
        NLib.Console.assert(null != m_objCutContent);
        NLib.Console.assert(null != m_rectTopBlock);
	    NLib.Console.assert(null != m_rectBottomBlock);

        // 디바이스 종횡비로 보정치 추가
        float width = Screen.width;
        float height = Screen.height;
        // For example, 2048×1536 gives 0.75 and moves each block 60 units toward the centre, while
        // 1920×1080 gives 0.5625 and leaves them in place.
        float ratio = height / width;

        if(0.6f <= ratio)
        {
            Vector2 topPosition = m_rectTopBlock.anchoredPosition;
            Vector2 bottomPosition = m_rectBottomBlock.anchoredPosition;
            topPosition.y -= 60;
            bottomPosition.y += 60;

            m_rectTopBlock.anchoredPosition = topPosition;
            m_rectBottomBlock.anchoredPosition = bottomPosition;
        }

        StartCoroutine(coUpdate());

        tweenSkipButton(5);
    }
    /// <summary>
    /// The flag blocks a new show-hide cycle while one runs, and only the fade-out's last callback
    /// clears it. The button fades from 0 to 1 and, from a later callback, back to 0, and it is
    /// interactable only between those points.
    /// </summary>
    void tweenSkipButton(float delay)
    {
		m_btnSkip.DOKill();
        if (!m_isTweeningSkipButton)
        {
            m_isTweeningSkipButton = true;

			m_btnSkip.interactable = false;
	        TweenHelper.fadeCanvasGroup(m_btnSkip.gameObject, 0f, 1f, 1.5f, true, Ease.Linear, () =>
            {
                m_btnSkip.interactable = true;
			}, () =>
            {
				m_btnSkip.DOKill();
				TweenHelper.fadeCanvasGroup(m_btnSkip.gameObject, 1f, 0f, 1.5f, true, Ease.Linear, null, () =>
				{
					m_btnSkip.interactable = false;
			        m_isTweeningSkipButton = false;
                }, 1.5f);
            }, delay);
        }
    }

    public void onSkip()
    {
        // Setting this flag first also stops coUpdate from reacting to input, so a second skip
        // cannot start.
        NLib.NonMonoSingleton<User>.instance.userInfo.isShowCartoon = true;
        m_btnSkip.interactable = false;
        m_btnSkip.gameObject.SetActive(false);

        NLib.MonoSingleton<SoundManager>.instance.stop(eResource.BgmCartoon, 1f);
        // SetUpdate(true) runs both fades on unscaled time, so they finish even with the game
        // paused. The cut content is hidden under the fully opaque image before it fades away.
        m_imgPanel.DOFade(1f, 1f).SetUpdate(true).SetEase(Ease.Linear).OnComplete(() => 
		{
			m_objCutContent.SetActive(false);

			m_imgPanel.DOFade(0f, 1f).SetUpdate(true).SetEase(Ease.Linear).OnComplete(() =>
			{
				NLib.MonoSingleton<GameMsgManager>.instance.addMsg(new MsgSetPlayState(PlayStateMachine.eCase.Intro));

                Destroy(this.gameObject);
            });
        });
    }

    IEnumerator coUpdate()
    {
        // Input is ignored for the first 3 real-time seconds.
        yield return new WaitForSecondsRealtime(3f);

        while (true)
        {
            if (!NLib.NonMonoSingleton<User>.instance.userInfo.isShowCartoon)
            {
                if (Input.GetKeyUp(KeyCode.Escape))
                {
                    onSkip();
                }

                if (Input.GetMouseButton(0))
                {
                    tweenSkipButton(0);
                }
            }

            yield return null;
        }
    }
}
