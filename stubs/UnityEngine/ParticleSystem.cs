// Stand-in for UnityEngine.ParticleSystem (Unity engine): play state and emission rate are kept; nothing is drawn.
namespace UnityEngine
{
	public class ParticleSystem : Component
	{
		internal float m_rateOverTime = 10f;
		bool m_playing = true;

		public EmissionModule emission => new EmissionModule(this);
		public bool isPlaying => m_playing && m_gameObject.activeInHierarchy;
		public bool isStopped => !isPlaying;
		public void Play() => m_playing = true;
		public void Play(bool withChildren) => m_playing = true;
		public void Stop() => m_playing = false;
		public void Stop(bool withChildren) => m_playing = false;
		public void Pause() => m_playing = false;
		public void Clear() { }
		public void Clear(bool withChildren) { }
		public void Simulate(float t) { }

		public struct EmissionModule
		{
			readonly ParticleSystem m_ps;
			internal EmissionModule(ParticleSystem ps) { m_ps = ps; }

			public bool enabled { get; set; }
			public MinMaxCurve rateOverTime { get => new MinMaxCurve(m_ps.m_rateOverTime); set => m_ps.m_rateOverTime = value.constant; }
		}

		public struct MinMaxCurve
		{
			public float constant;
			public MinMaxCurve(float constant) { this.constant = constant; }
			public static implicit operator MinMaxCurve(float constant) => new MinMaxCurve(constant);
		}
	}
}
