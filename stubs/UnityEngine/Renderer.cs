// Stand-in for UnityEngine.Renderer (Unity engine): a material (instanced on first read, as Unity does) and sorting values.
namespace UnityEngine
{
	public class Renderer : Component
	{
		Material m_shared;
		bool m_instanced;

		public bool enabled { get; set; } = true;
		public bool isVisible => enabled && m_gameObject != null && m_gameObject.activeInHierarchy;
		public int sortingOrder { get; set; }
		public string sortingLayerName { get; set; } = "Default";
		public Material sharedMaterial { get => m_shared; set { m_shared = value; m_instanced = false; } }
		public Material material
		{
			get
			{
				if (!m_instanced) { m_shared = m_shared != null ? new Material(m_shared) : new Material(); m_instanced = true; }
				return m_shared;
			}
			set { m_shared = value; m_instanced = true; }
		}
		public Bounds bounds => new Bounds(transform.position, lossyScaleAbs());
		Vector3 lossyScaleAbs() { Vector3 s = transform.lossyScale; return new Vector3(System.Math.Abs(s.x), System.Math.Abs(s.y), System.Math.Abs(s.z)); }
	}
}
