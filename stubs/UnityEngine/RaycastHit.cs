// Stand-in for UnityEngine.RaycastHit (Unity engine).
namespace UnityEngine
{
	public struct RaycastHit
	{
		internal Collider m_collider;
		internal Vector3 m_point;
		internal float m_distance;

		public Collider collider => m_collider;
		public Transform transform => m_collider != null ? m_collider.transform : null;
		public Rigidbody rigidbody => m_collider != null ? m_collider.GetComponent<Rigidbody>() : null;
		public Vector3 point => m_point;
		public float distance => m_distance;
	}
}
