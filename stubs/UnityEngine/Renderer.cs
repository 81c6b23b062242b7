// Stand-in for UnityEngine.Renderer (Unity engine): a material (instanced on first read, as Unity does).
namespace UnityEngine
{
	public class Renderer : Component
	{
		Material m_shared;
		bool m_instanced;

		public Material material
		{
			get
			{
				if (!m_instanced) { m_shared = m_shared != null ? new Material(m_shared) : new Material(); m_instanced = true; }
				return m_shared;
			}
			set { m_shared = value; m_instanced = true; }
		}
	}
}
