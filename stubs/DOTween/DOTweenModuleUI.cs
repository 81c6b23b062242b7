// Stand-in for DG.Tweening.DOTweenModuleUI (DOTween): the UI shortcuts.
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
	public static class DOTweenModuleUI
	{
		internal static float lerp(float from, float to, float t, bool snapping)
		{
			float v = from + (to - from) * t;
			return snapping ? (float)System.Math.Round(v) : v;
		}

		public static Tweener DOFade(this CanvasGroup target, float endValue, float duration)
		{
			return DOTween.to(target, duration, () =>
			{
				float start = target.alpha;
				return t => target.alpha = lerp(start, endValue, t, false);
			});
		}

		public static Tweener DOFade(this Image target, float endValue, float duration)
		{
			return DOTween.to(target, duration, () =>
			{
				float start = target.color.a;
				return t =>
				{
					Color c = target.color;
					c.a = lerp(start, endValue, t, false);
					target.color = c;
				};
			});
		}

		public static Tweener DOColor(this Text target, Color endValue, float duration)
		{
			return DOTween.to(target, duration, () =>
			{
				Color s = target.color;
				return t => target.color = new Color(lerp(s.r, endValue.r, t, false), lerp(s.g, endValue.g, t, false),
					lerp(s.b, endValue.b, t, false), lerp(s.a, endValue.a, t, false));
			});
		}

		public static Tweener DOAnchorPos(this RectTransform target, Vector2 endValue, float duration, bool snapping = false)
		{
			return DOTween.to(target, duration, () =>
			{
				Vector2 s = target.anchoredPosition;
				return t => target.anchoredPosition = new Vector2(lerp(s.x, endValue.x, t, snapping), lerp(s.y, endValue.y, t, snapping));
			});
		}

		public static Tweener DOAnchorPosY(this RectTransform target, float endValue, float duration, bool snapping = false)
		{
			return DOTween.to(target, duration, () =>
			{
				float start = target.anchoredPosition.y;
				return t =>
				{
					Vector2 p = target.anchoredPosition;
					p.y = lerp(start, endValue, t, snapping);
					target.anchoredPosition = p;
				};
			});
		}
	}
}
