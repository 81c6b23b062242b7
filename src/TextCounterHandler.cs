/*
 * Animates a number from a start value to an end value for one group of text listeners, as a
 * coroutine hosted on TextCounterManager. run stops any running count before starting a new one.
 * Each frame the count adds unscaled frame time and pushes the interpolated value to every
 * non-null listener until the value equals the end value. Dispose stops the count, clears the
 * elapsed time and drops all listeners.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class TextCounterHandler : IDisposable
{
    private List<TextCounterListener> m_listeners = new List<TextCounterListener>();
    private Coroutine m_coroutine;
    private TextCounterManager m_textCounterMgr;
    /// <summary>
    /// Seconds over which the lerp factor grows from 0 to 1; unscaled time keeps the count moving
    /// while the game is paused.
    /// </summary>
    private float m_countTime = 0.5f;
	private float m_sumDelta;

	public TextCounterHandler(TextCounterManager textCounterMgr)
    {
        m_textCounterMgr = textCounterMgr;
    }

    public void addListener(TextCounterListener listener)
    {
        // Duplicates are ignored, so a listener that registers twice still gets one update per
        // frame.
        if(!m_listeners.Contains(listener))
        {
            m_listeners.Add(listener);
        }
    }

    public void removeListener(TextCounterListener listener)
    {
        if(m_listeners.Contains(listener))
        {
            m_listeners.Remove(listener);
        }
    }

    public void run(long start, long end)
    {
		if (null != m_coroutine)
		{
			stop();
		}

        m_coroutine = m_textCounterMgr.StartCoroutine(coCount(start, end));
    }

    public void stop()
    {
        if (null != m_coroutine)
        {
            m_textCounterMgr.StopCoroutine(m_coroutine);
        }
    }

    IEnumerator coCount(long start, long end)
    {
		m_sumDelta = 0;

        float target = start;
        while(target != end)
        {
			m_sumDelta += Time.unscaledDeltaTime;
			// Lerping from the current value rather than from start gives an ease-out. For
			// example, 0 to 100 with 0.1 s frames gives factor 0.2 and value 20, then factor 0.4
			// and value 20 + 0.4 × 80 = 52. Mathf.Lerp clamps the factor at 1, so after
			// m_countTime seconds it returns end.
			target = Mathf.Lerp(target, end, m_sumDelta / m_countTime);

			for (int i = 0; i < m_listeners.Count; ++i)
			{
				if (null != m_listeners[i])
				{
					m_listeners[i].setCount(target);
				}
			}
			yield return null;
        }

        m_coroutine = null;
    }

    public void Dispose()
    {
        stop();
        m_coroutine = null;
		m_sumDelta = 0;
		m_listeners.Clear();
    }
}
