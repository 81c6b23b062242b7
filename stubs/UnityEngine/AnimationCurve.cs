// Stand-in for UnityEngine.AnimationCurve and Keyframe (Unity engine): linear between keys, 0 with no keys.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	[Serializable]
	public struct Keyframe
	{
		public float time;
		public float value;

		public Keyframe(float time, float value) { this.time = time; this.value = value; }
	}

	[Serializable]
	public class AnimationCurve
	{
		List<Keyframe> m_keys = new List<Keyframe>();

		public AnimationCurve() { }

		/// <summary>
		/// A key at a time that already has one is added a second time, while Unity's AddKey adds
		/// nothing there and returns -1.
		/// </summary>
		public int AddKey(float time, float value)
		{
			m_keys.Add(new Keyframe(time, value));
			m_keys.Sort((a, b) => a.time.CompareTo(b.time));
			return m_keys.FindIndex(k => k.time == time);
		}

		public float Evaluate(float time)
		{
			if (m_keys.Count == 0) return 0f;
			if (time <= m_keys[0].time) return m_keys[0].value;
			for (int i = 1; i < m_keys.Count; ++i)
			{
				Keyframe a = m_keys[i - 1], b = m_keys[i];
				if (time <= b.time)
					return b.time > a.time ? a.value + (b.value - a.value) * (time - a.time) / (b.time - a.time) : b.value;
			}
			return m_keys[m_keys.Count - 1].value;
		}
	}
}
