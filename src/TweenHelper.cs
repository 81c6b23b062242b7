/*
 * Static DOTween helpers that animate UI from an explicit start value to an end value. Each helper
 * kills tweens already running on the target, sets the start value at once and then tweens, so
 * repeated calls restart the animation instead of stacking. The GameObject overloads find the
 * component and pass it to the component overloads. isUnscaledTime goes to SetUpdate, so the tween
 * can keep running while Time.timeScale is zero.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using NLib;

public class TweenHelper
{
	public static void fadeCanvasGroup(GameObject gameObject, float start, float end, float duration, bool isUnscaledTime = false,
		Ease ease = Ease.Linear, System.Action startCallback = null ,System.Action endCallback = null, float delay = 0f)
	{
		Console.assert(gameObject != null);
		CanvasGroup canvasGroup = gameObject.GetComponent<CanvasGroup>();
		if (canvasGroup == null)
		{
			// A missing CanvasGroup is added, and it stays on the object afterwards.
			canvasGroup = gameObject.AddComponent<CanvasGroup>();
		}
		fadeCanvasGroup(canvasGroup, start, end, duration, isUnscaledTime, ease, startCallback, endCallback, delay);
	}
	
	public static void fadeCanvasGroup(CanvasGroup canvasGroup, float start, float end, float duration, bool isUnscaledTime = false,
		Ease ease = Ease.Linear, System.Action startCallback = null ,System.Action endCallback = null, float delay = 0f)
	{
		Console.assert(canvasGroup != null);
		// DOKill stops earlier tweens without completing them, so an interrupted fade's
		// endCallback never runs.
		canvasGroup.DOKill();
		canvasGroup.alpha = start;
		// Alpha is set to start before the delay, so with delay 0.5 the group stays at start alpha
		// for half a second, then startCallback fires.
		canvasGroup.DOFade(end, duration).SetEase(ease)
			.SetDelay(delay).SetUpdate(isUnscaledTime).OnStart(() => { if (startCallback != null) startCallback(); })
			.OnComplete(()=> { if (endCallback != null) endCallback(); });
	}

	public static void moveRectTransform(GameObject gameObject, Vector2 start, Vector2 end, float duration, bool isUnscaledTime = false,
		Ease ease = Ease.Linear, System.Action startCallback = null, System.Action endCallback = null)
	{
		// A missing RectTransform arrives as null, which the assert in the overload below reports.
		moveRectTransform(gameObject.GetComponent<RectTransform>(), start, end, duration, isUnscaledTime,
		ease, startCallback, endCallback);
	}

	public static void moveRectTransform(RectTransform rect, Vector2 start, Vector2 end, float duration, bool isUnscaledTime = false,
		Ease ease = Ease.Linear, System.Action startCallback = null, System.Action endCallback = null)
	{
		Console.assert(rect != null);
		rect.DOKill();
		rect.anchoredPosition = start;
		// The false argument turns off snapping to whole-pixel positions.
		rect.DOAnchorPos(end, duration, false).SetEase(ease).SetUpdate(isUnscaledTime).OnStart(() => { if (startCallback != null) startCallback(); })
			.OnComplete(() => { if (endCallback != null) endCallback(); });
	}

	public static void fadeTextColor(Text text, Color start, Color end, float duration, bool isUnscaledTime = false,
		Ease ease = Ease.Linear, System.Action startCallback = null, System.Action endCallback = null)
	{
		Console.assert(text != null);
		text.DOKill();
		text.color = start;
		text.DOColor(end, duration).SetEase(ease)
			.SetUpdate(isUnscaledTime)
			.OnStart(() => { if (startCallback != null) startCallback(); })
			.OnComplete(() => { if (endCallback != null) endCallback(); });
	}
}
