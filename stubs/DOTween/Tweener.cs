// Stand-in for DG.Tweening.Tweener (DOTween): a tween of one value of one target.
using System;

namespace DG.Tweening
{
	public class Tweener : Tween
	{
		readonly Func<Action<float>> m_setup;
		Action<float> m_setter;

		/// <summary>setup reads the start value when the tween starts and returns the setter for an eased progress.</summary>
		internal Tweener(object target, float duration, Func<Action<float>> setup)
		{
			this.target = target;
			this.duration = duration;
			m_setup = setup;
		}

		protected override void startup()
		{
			m_setter = m_setup();
		}

		protected override void apply(float easedProgress)
		{
			m_setter(easedProgress);
		}
	}
}
