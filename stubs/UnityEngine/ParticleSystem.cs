// Stand-in for UnityEngine.ParticleSystem (Unity engine): the emission rate is kept; nothing is drawn.
namespace UnityEngine
{
	public class ParticleSystem : Component
	{
		internal float m_rateOverTime = 10f;

		public EmissionModule emission => new EmissionModule(this);

		public struct EmissionModule
		{
			readonly ParticleSystem m_ps;
			internal EmissionModule(ParticleSystem ps) { m_ps = ps; }

			/// <summary>
			/// Only a constant rate is kept here, whereas Unity's MinMaxCurve can also hold curves
			/// and random ranges.
			/// </summary>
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
