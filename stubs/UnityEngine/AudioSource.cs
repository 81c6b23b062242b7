// Stand-in for UnityEngine.AudioSource (Unity engine): play state and position advance in real time; nothing is heard.
namespace UnityEngine
{
	public class AudioSource : Behaviour
	{
		AudioClip m_clip;
		float m_time;
		bool m_playing;
		bool m_paused;

		public AudioClip clip { get => m_clip; set { m_clip = value; m_time = 0f; } }
		public float volume { get; set; } = 1f;
		public bool loop { get; set; }
		public bool playOnAwake { get; set; } = true;
		public bool isPlaying => m_playing && !m_paused && isActiveAndEnabled;
		public int timeSamples
		{
			get => m_clip != null ? (int)(m_time * m_clip.frequency) : 0;
			set => m_time = m_clip != null ? (float)value / m_clip.frequency : 0f;
		}

		public void Play() { m_time = 0f; m_paused = false; m_playing = m_clip != null; if (m_playing) World.s_playing.Add(this); }
		public void Stop() { m_playing = false; m_paused = false; m_time = 0f; World.s_playing.Remove(this); }
		public void Pause() { m_paused = true; }
		public void UnPause() { m_paused = false; }

		// One frame of playback (real time, as audio ignores timeScale).
		internal bool tick(float dt)
		{
			if (!Object.alive(this) || !m_playing) return false;
			// Here, an inactive or disabled source only holds its place and resumes when it is
			// active again; Unity stops it instead.
			if (m_paused || !isActiveAndEnabled) return true;
			m_time += dt;
			if (m_clip == null) { m_playing = false; return false; }
			if (m_time >= m_clip.length)
			{
				if (loop) m_time %= m_clip.length;
				else { m_playing = false; m_time = 0f; return false; }
			}
			return true;
		}
	}
}
