// Stand-in for DG.Tweening.Core.Easing.EaseManager (DOTween): the ease equations.
using System;
using DG.Tweening;

namespace DG.Tweening.Core.Easing
{
	public static class EaseManager
	{
		/// <summary>Eased progress for a linear progress t in 0..1.</summary>
		public static float Evaluate(Ease ease, float t)
		{
			switch (ease)
			{
				case Ease.InOutSine: return t < 0.5f ? sineIn(t * 2f) * 0.5f : 1f - sineIn(2f - t * 2f) * 0.5f;
				case Ease.InQuad: return (float)Math.Pow(t, 2);
				case Ease.OutQuad: return 1f - (float)Math.Pow(1f - t, 2);
				case Ease.OutCubic: return 1f - (float)Math.Pow(1f - t, 3);
				default: return t;
			}
		}

		static float sineIn(float t) => 1f - (float)Math.Cos(t * Math.PI * 0.5);
	}
}
