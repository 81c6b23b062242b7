/*
 * Rotating tip bubble for a serialized list of string ids. Each run writes the next tip and
 * restarts a loop. The loop keeps the bubble invisible for 5 seconds, fades it in over 0.25
 * seconds, holds it for 5 seconds, fades it out, waits 3 seconds and runs again. The index wraps,
 * so three ids show 0, 1, 2, 0 and so on. An empty list shows nothing and starts no loop.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class UITipWordBubble : MonoBehaviour
{
    [SerializeField]
    private List<int> m_tipStringIds = new List<int>();
    [SerializeField]
    private Text m_text;
    private int m_curIndex;
    private CanvasGroup m_canvasGroup;
    private Coroutine m_coroutine;

    void Awake()
    {
        NLib.Console.assert(m_text != null);

        // A CanvasGroup is added if none exists, because the fades drive its alpha. The bubble
        // starts hidden.
        m_canvasGroup = GetComponent<CanvasGroup>();
        if (m_canvasGroup == null)
        {
            m_canvasGroup = gameObject.AddComponent<CanvasGroup>();
        }
        m_canvasGroup.alpha = 0.0f;
    }

    /// <summary>
    /// The index is not reset here, so re-enabling continues with the next tip in order.
    /// </summary>
    private void OnEnable()
    {
        run();
    }

    private void run()
    {
        if (0 < m_tipStringIds.Count)
        {
            m_text.setText(StringHelper.get(m_tipStringIds[m_curIndex]));

            m_curIndex++;

            if (m_curIndex >= m_tipStringIds.Count)
            {
                m_curIndex = 0;
            }

            // A running loop is stopped before a new one starts, so only one cycle drives the
            // bubble at a time.
            if (m_coroutine == null)
            {
                m_coroutine = StartCoroutine(coRun());
            }
            else
            {
                StopCoroutine(m_coroutine);
                m_coroutine = StartCoroutine(coRun());
            }
        }
    }

    private IEnumerator coRun()
    {
        m_canvasGroup.alpha = 0.0f;

        yield return new WaitForSeconds(5.0f);

        TweenHelper.fadeCanvasGroup(m_canvasGroup, 0.0f, 1.0f, 0.25f, false, Ease.Linear);

        yield return new WaitForSeconds(5.0f);

        TweenHelper.fadeCanvasGroup(m_canvasGroup, 1.0f, 0.0f, 0.25f, false, Ease.Linear);

        yield return new WaitForSeconds(3.0f);

        run();
    }
}
