// Stand-in for DG.Tweening.DOTweenModuleAudio (DOTween): the AudioSource shortcut.
using UnityEngine;

namespace DG.Tweening
{
	public static class DOTweenModuleAudio
	{
		/// <summary>Tweens the volume; endValue is clamped to 0..1 as DOTween does.</summary>
		public static Tweener DOFade(this AudioSource target, float endValue, float duration)
		{
			endValue = endValue < 0f ? 0f : endValue > 1f ? 1f : endValue;
			return DOTween.to(target, duration, () =>
			{
				float start = target.volume;
				return t => target.volume = DOTweenModuleUI.lerp(start, endValue, t, false);
			});
		}
	}
}
