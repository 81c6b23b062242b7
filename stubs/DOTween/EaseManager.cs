// Stand-in for DG.Tweening.Core.Easing.EaseManager (DOTween): the ease equations.
using System;
using DG.Tweening;

namespace DG.Tweening.Core.Easing
{
	public static class EaseManager
	{
		/// <summary>
		/// Eased progress for a linear progress t in 0..1. Out and InOut are built from each family's In curve;
		/// the Flash eases and Custom play as Linear, Unset as DOTween's default OutQuad.
		/// </summary>
		public static float Evaluate(Ease ease, float t)
		{
			if (ease == Ease.Unset)
				ease = Ease.OutQuad;
			if (ease < Ease.InSine || ease > Ease.InOutBounce)
				return t;
			int family = ((int)ease - (int)Ease.InSine) / 3;
			switch (((int)ease - (int)Ease.InSine) % 3)
			{
				case 0: return easeIn(family, t);
				case 1: return 1f - easeIn(family, 1f - t);
				default: return t < 0.5f ? easeIn(family, t * 2f) * 0.5f : 1f - easeIn(family, 2f - t * 2f) * 0.5f;
			}
		}

		static float easeIn(int family, float t)
		{
			switch (family)
			{
				case 0: return 1f - (float)Math.Cos(t * Math.PI * 0.5);                 // Sine
				case 1: case 2: case 3: case 4: return (float)Math.Pow(t, family + 1);   // Quad, Cubic, Quart, Quint
				case 5: return t <= 0f ? 0f : (float)Math.Pow(2, 10 * (t - 1));          // Expo
				case 6: return 1f - (float)Math.Sqrt(Math.Max(0f, 1f - t * t));         // Circ
				case 7:                                                                   // Elastic
					if (t <= 0f || t >= 1f)
						return t;
					return -(float)(Math.Pow(2, 10 * (t - 1)) * Math.Sin((t - 1.075) * 2 * Math.PI / 0.3));
				case 8: return t * t * (2.70158f * t - 1.70158f);                        // Back
				default: return 1f - bounceOut(1f - t);                                   // Bounce
			}
		}

		static float bounceOut(float t)
		{
			if (t < 1f / 2.75f)
				return 7.5625f * t * t;
			if (t < 2f / 2.75f)
				return 7.5625f * (t -= 1.5f / 2.75f) * t + 0.75f;
			if (t < 2.5f / 2.75f)
				return 7.5625f * (t -= 2.25f / 2.75f) * t + 0.9375f;
			return 7.5625f * (t -= 2.625f / 2.75f) * t + 0.984375f;
		}
	}
}
