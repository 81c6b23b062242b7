// Stand-in for UnityEngine.RaycastHit (Unity engine).
namespace UnityEngine
{
	public struct RaycastHit
	{
		internal Collider m_collider;
		internal float m_distance;

		public Transform transform => m_collider != null ? m_collider.transform : null;
	}
}
