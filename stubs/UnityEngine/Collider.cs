// Stand-in for UnityEngine.Collider (Unity engine): bounds, trigger flag; triggers and raycasts are checked by World/Physics.
namespace UnityEngine
{
	public class Collider : Component
	{
		internal bool m_enabled = true;

		public bool isTrigger { get; set; }
		public virtual Bounds bounds => new Bounds(transform.position, Vector3.zero);
		internal bool live => Object.alive(this) && m_enabled && m_gameObject.activeInHierarchy;
	}
}
