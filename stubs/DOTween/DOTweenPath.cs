// Stand-in for DG.Tweening.DOTweenPath (DOTween Pro): moves its transform along a path of waypoints.
using System;
using System.Collections.Generic;
using DG.Tweening.Core;
using UnityEngine;

namespace DG.Tweening
{
	/// <summary>
	/// The path starts at the transform's position when the tween starts and goes through wps in straight
	/// segments at an even speed (local positions when isLocal). The fields are the view's data, with
	/// DOTween Pro's defaults. The tween is made on Awake; with autoPlay off it waits for DOPlay.
	/// </summary>
	public class DOTweenPath : ABSAnimationComponent
	{
		public float delay;
		public float duration = 1f;
		public Ease easeType = Ease.OutQuad;
		public int loops = 1;
		public LoopType loopType = LoopType.Restart;
		public bool isLocal;
		public bool autoPlay = true;
		public List<Vector3> wps = new List<Vector3>();

		void Awake()
		{
			Transform target = transform;
			var t = DOTween.to(target, duration, () =>
			{
				var points = new List<Vector3> { isLocal ? target.localPosition : target.position };
				points.AddRange(wps);
				var lengths = new float[points.Count];
				for (int i = 1; i < points.Count; i++)
					lengths[i] = lengths[i - 1] + (points[i] - points[i - 1]).magnitude;
				return progress => setPosition(target, pointAt(points, lengths, progress));
			});
			t.SetDelay(delay).SetEase(easeType).SetLoops(loops, loopType);
			t.isPlaying = autoPlay;
			tween = t;
		}

		void setPosition(Transform target, Vector3 p)
		{
			if (isLocal)
				target.localPosition = p;
			else
				target.position = p;
		}

		static Vector3 pointAt(List<Vector3> points, float[] lengths, float progress)
		{
			float total = lengths[lengths.Length - 1];
			if (total <= 0f)
				return points[points.Count - 1];
			float d = Math.Max(0f, Math.Min(1f, progress)) * total;
			int i = 1;
			while (i < points.Count - 1 && lengths[i] < d)
				i++;
			float segment = lengths[i] - lengths[i - 1];
			float f = segment > 0f ? (d - lengths[i - 1]) / segment : 1f;
			return points[i - 1] + (points[i] - points[i - 1]) * f;
		}

		public void DOPlay()
		{
			if (tween != null)
				tween.isPlaying = true;
		}
	}
}
