// Stand-in for DG.Tweening.Tween (DOTween): a running tween, advanced each frame by DOTween.
using System;
using DG.Tweening.Core.Easing;
using UnityEngine;

namespace DG.Tweening
{
	public abstract class Tween
	{
		public TweenCallback onStart;
		public TweenCallback onUpdate;
		public TweenCallback onComplete;

		internal object target;
		internal float duration;
		internal float delay;
		internal int loops = 1;
		internal LoopType loopType = LoopType.Restart;
		internal Ease easeType = Ease.OutQuad;
		internal bool isIndependentUpdate;
		internal bool active = true;
		internal bool isPlaying = true;
		bool m_started;
		float m_delayElapsed;
		float m_position;

		/// <summary>Reads the start values; called once, when the tween starts after its delay.</summary>
		protected abstract void startup();
		/// <summary>Sets the target to the eased progress (0 = start, 1 = end; may overshoot with Back/Elastic).</summary>
		protected abstract void apply(float easedProgress);

		internal bool targetDestroyed
		{
			get { return target is UnityEngine.Object o && o == null; }
		}

		internal void update(float dt)
		{
			if (!active || !isPlaying)
				return;
			if (!m_started)
			{
				m_delayElapsed += dt;
				if (m_delayElapsed < delay)
					return;
				dt = m_delayElapsed - delay;
				m_started = true;
				startup();
				call(onStart);
				if (!active)
					return;
			}
			m_position += dt;
			bool done = loops >= 0 && (duration <= 0f || m_position >= duration * loops);
			float progress;
			if (done)
				progress = loopType == LoopType.Yoyo && loops % 2 == 0 ? 0f : 1f;
			else if (duration <= 0f)
				progress = 1f;
			else
			{
				int loop = (int)(m_position / duration);
				progress = (m_position - loop * duration) / duration;
				if (loopType == LoopType.Yoyo && loop % 2 == 1)
					progress = 1f - progress;
			}
			apply(EaseManager.Evaluate(easeType, progress));
			call(onUpdate);
			if (done && active)
			{
				active = false;
				call(onComplete);
			}
		}

		/// <summary>Jumps to the end (starting first if need be) and calls OnComplete; the tween is then killed.</summary>
		internal void complete()
		{
			if (!active)
				return;
			if (!m_started)
			{
				m_started = true;
				startup();
			}
			int lastLoops = loops < 0 ? 1 : loops;
			apply(EaseManager.Evaluate(easeType, loopType == LoopType.Yoyo && lastLoops % 2 == 0 ? 0f : 1f));
			active = false;
			call(onComplete);
		}

		static void call(TweenCallback callback)
		{
			if (callback == null)
				return;
			try
			{
				callback();
			}
			catch (Exception e)
			{
				Debug.LogException(e);
			}
		}
	}
}
