/*
 * Adds focus to the tap tutorial: it shrinks blockCircle onto a tagged UI element, using the same
 * 1.5x target and 2x start size as ClickTutorial, but it hooks no clicks. A tag of the literal
 * text "null", or a tag that matches no object, skips the focus.
 */
using DG.Tweening;
using UnityEngine;

public class FocusTapTutorial : TapTutorial
{
	protected override void begin ()
	{
		base.begin ();
		if(tutorialRow.tagName != "null")
		{
			var targetButton = GameObject.FindWithTag(tutorialRow.tagName);
			if(targetButton != null)
			{
				var targetRect = targetButton.GetComponent<RectTransform>();
				Vector3 targetSize = new Vector3(targetRect.sizeDelta.x*1.5f, targetRect.sizeDelta.y*1.5f, 0);
				
				blockCircle.localScale = targetSize * 2f;
				blockCircle.DOScale(targetSize, m_tutorialRow.fadeOpenTime).SetEase(Ease.OutCubic).SetUpdate(true);
				
				blockCircle.position = targetRect.position;
			}
		}
	}
}
