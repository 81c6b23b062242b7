// Stand-in for DG.Tweening.ShortcutExtensions (DOTween): the Transform and Component shortcuts.
using UnityEngine;

namespace DG.Tweening
{
	public static class ShortcutExtensions
	{
		/// <summary>Kills the tweens made on this component, completing them first if complete is true.</summary>
		public static int DOKill(this Component target, bool complete = false)
		{
			return DOTween.Kill(target, complete);
		}

		/// <summary>Pauses the tweens made on this component.</summary>
		public static int DOPause(this Component target)
		{
			return DOTween.setPlaying(target, false);
		}

		/// <summary>Resumes the paused tweens made on this component.</summary>
		public static int DOPlay(this Component target)
		{
			return DOTween.setPlaying(target, true);
		}

		public static Tweener DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
		{
			return DOTween.to(target, duration, () =>
			{
				Vector3 start = target.position;
				return t => target.position = new Vector3(
					DOTweenModuleUI.lerp(start.x, endValue.x, t, snapping),
					DOTweenModuleUI.lerp(start.y, endValue.y, t, snapping),
					DOTweenModuleUI.lerp(start.z, endValue.z, t, snapping));
			});
		}

		public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false)
		{
			return DOTween.to(target, duration, () =>
			{
				Vector3 start = target.localPosition;
				return t =>
				{
					Vector3 p = target.localPosition;
					p.y = DOTweenModuleUI.lerp(start.y, endValue, t, snapping);
					target.localPosition = p;
				};
			});
		}

		public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
		{
			return DOTween.to(target, duration, () =>
			{
				Vector3 start = target.localScale;
				return t => target.localScale = new Vector3(
					DOTweenModuleUI.lerp(start.x, endValue.x, t, false),
					DOTweenModuleUI.lerp(start.y, endValue.y, t, false),
					DOTweenModuleUI.lerp(start.z, endValue.z, t, false));
			});
		}
	}
}
