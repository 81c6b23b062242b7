// Stand-in for UnityEngine.Animator (Unity engine): no clips; it fires the animation events its view names at their times
// after it becomes active (looping every `length` seconds when that is set).
using System.Collections.Generic;

namespace UnityEngine
{
	public class Animator : Behaviour
	{
		internal readonly List<AnimationEventData> m_events = new List<AnimationEventData>();
		internal float m_length;
		internal float m_time;
		internal int m_next;

		public AnimatorUpdateMode updateMode { get; set; }

		internal void restart() { m_time = 0f; m_next = 0; }

		// One frame of the animator: fire the events whose time passed.
		internal void tick(float dt)
		{
			if (m_events.Count == 0 || !isActiveAndEnabled) return;
			m_time += (updateMode == AnimatorUpdateMode.UnscaledTime ? Time.unscaledDeltaTime : dt);
			while (m_next < m_events.Count && m_events[m_next].time <= m_time)
			{
				AnimationEventData e = m_events[m_next++];
				e.handler.invoke();
				if (!Object.alive(this) || !isActiveAndEnabled) return;
			}
			if (m_length > 0f && m_time >= m_length) { m_time -= m_length; m_next = 0; }
		}

		internal sealed class AnimationEventData
		{
			public float time;
			public ViewHandler handler;
		}
	}
	public enum AnimatorUpdateMode { Normal, UnscaledTime = 2 }
}
