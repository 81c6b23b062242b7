/*
 * Casting power gauge: while active it fills from 0 at 1.2 per second, then blinks until the
 * caller reads the power. setAcitve(true) starts the fill coroutine, getCastingPowerAndStop stops
 * it and returns the fill, and setAcitve(false) resets and hides everything.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using NLib;
using UnityEngine;
using UnityEngine.UI;

public class UIPlayCastingPowerGauge : MonoBehaviour
{
    [SerializeField] private RectTransform m_castingBg = null;
    [SerializeField] private Image m_imgGauge = null;
    [SerializeField] private CanvasGroup m_canvasGroup = null;

	private Coroutine m_coMoveCastingBar;

    private void Awake()
    {
		Console.assert(m_castingBg != null);
		Console.assert(m_imgGauge != null);
		Console.assert(m_canvasGroup != null);
    }

	public void setAcitve(bool active)
	{
		if (active == true)
		{
            this.gameObject.SetActive(true);
			m_coMoveCastingBar = StartCoroutine(coMoveCastingBar());
        }
		else
		{
			reset();
			m_canvasGroup.DOKill();
			m_canvasGroup.alpha = 1.0f;
			if(m_coMoveCastingBar != null)
			{
				StopCoroutine(m_coMoveCastingBar);
			}
			m_coMoveCastingBar = null;
            this.gameObject.SetActive(false);
        }
	}

	private IEnumerator coMoveCastingBar()
	{
		m_imgGauge.fillAmount = 0.0f;

        // Image clamps fillAmount to 0–1, so the loop ends at exactly 1 after about 0.83 seconds.
        while(m_imgGauge.fillAmount < 1.0f)
		{
			m_imgGauge.fillAmount += Time.deltaTime * 1.2f;

			yield return null;
		}

		// Full gauge blinks between alpha 1 and 0.3 forever until DOKill is called.
		m_canvasGroup.DOFade(0.3f, 0.35f).SetEase(Ease.Linear).SetLoops(-1, LoopType.Yoyo);
	}

	public float getCastingPowerAndStop()
	{
		StopCoroutine(m_coMoveCastingBar);
		m_canvasGroup.DOKill();
		m_canvasGroup.alpha = 1.0f;

		// Result is the fill reached, from 0 to 1, and is left showing on the gauge.
		return m_imgGauge.fillAmount;
	}

	private void reset()
	{
		m_imgGauge.fillAmount = 0.0f;
	}
}
