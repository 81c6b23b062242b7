// Stand-in for UnityEngine.Ray (Unity engine).
namespace UnityEngine
{
	/// <summary>
	/// Direction is normalized on construction.
	/// </summary>
	public struct Ray
	{
		Vector3 m_origin;
		Vector3 m_direction;

		public Ray(Vector3 origin, Vector3 direction) { m_origin = origin; m_direction = direction.normalized; }

		public Vector3 origin => m_origin;
		public Vector3 direction => m_direction;
		public override string ToString() => string.Format("Origin: {0}, Dir: {1}", m_origin, m_direction);
	}
}
