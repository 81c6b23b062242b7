/*
 * Highlights one tagged UI button during a tutorial step and ends the step when that button is
 * clicked. initialize finds the button by the row's tag, gives it a Canvas and GraphicRaycaster of
 * its own, and hooks onClick. begin shrinks blockCircle onto the button and hides m_objBlock once
 * that tween ends. onClick completes and closes the step, and Dispose destroys the Canvas and
 * raycaster this component holds.
 */
using System;
using System.Collections;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class ClickTutorial : Tutorial
{
	Button m_button;
	Canvas m_buttonCanvas;
	GraphicRaycaster m_buttonRaycaster;

	[SerializeField]
	GameObject m_objBlock;

	public override void initialize(TutorialCreateData createData)
	{
		base.initialize(createData);

		// GameObject.FindWithTag returns null when no active object carries the tag, so the next
		// line would throw; the row's tag must match an active object.
		var targetButton = GameObject.FindWithTag(tutorialRow.tagName);
		m_button = targetButton.GetComponent<Button>();
		NLib.Console.assert(m_button != null);

		m_buttonCanvas = m_button.GetComponent<Canvas>();
		if( m_buttonCanvas == null)
		{
			m_buttonCanvas = m_button.gameObject.AddComponent<Canvas>();
		}

		m_buttonRaycaster = m_button.gameObject.GetComponent<GraphicRaycaster>();
		if( m_buttonRaycaster == null)
		{
			m_buttonRaycaster = m_button.gameObject.AddComponent<GraphicRaycaster>();
		}

		m_buttonCanvas.pixelPerfect = false;
		// With override sorting, the button draws at sorting order 1 whatever its parent canvas
		// uses, and the GraphicRaycaster on the same object lets clicks reach it on that canvas.
		m_buttonCanvas.overrideSorting = true;
		m_buttonCanvas.sortingOrder = 1;

		m_button.onClick.AddListener(onClick);
	}

	protected override void begin ()
	{
		var targetRect = m_button.GetComponent<RectTransform>();
		// Example: a 200x80 button gives a 300x120 target, so the circle starts at 600x240 and
		// shrinks to 300x120 over fadeOpenTime; SetUpdate(true) runs the tween on unscaled time.
		Vector3 targetSize = new Vector3(targetRect.sizeDelta.x*1.5f, targetRect.sizeDelta.y*1.5f, 0);
		
		blockCircle.localScale = targetSize * 2f;
		blockCircle.DOScale(targetSize, m_tutorialRow.fadeOpenTime).SetEase(Ease.OutCubic).SetUpdate(true).OnComplete(()=>
		{
			if( m_objBlock != null)
			{
				m_objBlock.SetActive(false);
			}
		});

		blockCircle.position = targetRect.position;
	}

	void onClick()
	{
		// The step is completed before the listener is removed and the tutorial closed.
		complete();

		if( m_button != null)
		{
			m_button.onClick.RemoveListener(onClick);
		}

		close();
	}

	IEnumerator coUpdate()
	{
		while(true)
		{
			if(isTweening == false || isDelay == false)
			{
				if( Input.GetMouseButtonDown(0))
				{
					m_button.onClick.Invoke();
					yield break;
				}
			}
			yield return null;
		}
	}

	protected override void Dispose(bool disposing)
	{
		if(disposing)
		{
			Destroy(m_buttonRaycaster);
			Destroy(m_buttonCanvas);
			base.Dispose(disposing);
		}
	}
}
