// Stand-in for Spine.Unity.SkeletonAnimation (Spine runtime for Unity): a skeleton with an AnimationState run each frame.
using UnityEngine;

namespace Spine.Unity
{
	public class SkeletonAnimation : SkeletonRenderer
	{
		/// <summary>The animation started on track 0 when the skeleton is built (with loop), as set in the Inspector.</summary>
		[SerializeField] protected string _animationName;
		public bool loop;
		public float timeScale = 1f;

		[System.NonSerialized] Spine.AnimationState m_state;

		public Spine.AnimationState state
		{
			get
			{
				Initialize(false);
				return m_state;
			}
		}

		/// <summary>The animation on track 0 (null when none).</summary>
		public string AnimationName
		{
			get
			{
				TrackEntry entry = state.GetCurrent(0);
				return entry == null ? null : entry.Animation.Name;
			}
		}

		public override void Initialize(bool overwrite)
		{
			if (m_valid && !overwrite)
				return;
			base.Initialize(overwrite);
			m_state = new Spine.AnimationState(skeleton.Data);
			if (!string.IsNullOrEmpty(_animationName))
				m_state.SetAnimation(0, _animationName, loop);
		}

		/// <summary>Advances the animations by the scaled frame time.</summary>
		public virtual void Update()
		{
			state.Update(Time.deltaTime * timeScale);
		}
	}
}
