// Stand-in for DG.Tweening.DOTween (DOTween): keeps the running tweens and advances them once a frame.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
	public static class DOTween
	{
		static readonly List<Tween> s_tweens = new List<Tween>();

		static DOTween()
		{
			Host.onFrame.Add(update);
		}

		/// <summary>Makes a tween of target; setup reads the start value when the tween starts and returns its setter.</summary>
		internal static Tweener to(object target, float duration, Func<Action<float>> setup)
		{
			var tween = new Tweener(target, duration, setup);
			s_tweens.Add(tween);
			return tween;
		}

		/// <summary>Kills the tweens of that target, first completing them (OnComplete called) if complete is true.</summary>
		public static int Kill(object targetOrId, bool complete = false)
		{
			int count = 0;
			foreach (var tween in s_tweens.ToArray())
			{
				if (!tween.active || !ReferenceEquals(tween.target, targetOrId))
					continue;
				if (complete)
					tween.complete();
				tween.active = false;
				count++;
			}
			s_tweens.RemoveAll(t => !t.active);
			return count;
		}

		/// <summary>Pauses (play false) or resumes (play true) the tweens of that target.</summary>
		internal static int setPlaying(object target, bool play)
		{
			int count = 0;
			foreach (var tween in s_tweens)
			{
				if (tween.active && ReferenceEquals(tween.target, target) && tween.isPlaying != play)
				{
					tween.isPlaying = play;
					count++;
				}
			}
			return count;
		}

		/// <summary>One frame (after LateUpdate): tweens made by a callback here run from the next frame; a tween whose target was destroyed is killed.</summary>
		static void update()
		{
			foreach (var tween in s_tweens.ToArray())
			{
				if (tween.active && tween.targetDestroyed)
					tween.active = false;
				tween.update(tween.isIndependentUpdate ? Time.unscaledDeltaTime : Time.deltaTime);
			}
			s_tweens.RemoveAll(t => !t.active);
		}
	}
}
