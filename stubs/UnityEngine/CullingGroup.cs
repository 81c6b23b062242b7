// Stand-in for UnityEngine.CullingGroup (Unity engine): each frame it reports spheres that enter or leave the target camera's view.
using System;

namespace UnityEngine
{
	public class CullingGroup : IDisposable
	{
		public delegate void StateChanged(CullingGroupEvent sphere);

		BoundingSphere[] m_spheres = new BoundingSphere[0];
		bool[] m_visible = new bool[0];
		int m_count;

		public CullingGroup() { World.s_cullingGroups.Add(this); }

		public Camera targetCamera { get; set; }
		public StateChanged onStateChanged { get; set; }
		public bool enabled { get; set; } = true;
		internal Transform m_reference;

		public void SetBoundingSpheres(BoundingSphere[] array)
		{
			m_spheres = array ?? new BoundingSphere[0];
			m_visible = new bool[m_spheres.Length];
			m_count = m_spheres.Length;
		}
		public void SetBoundingSphereCount(int count) => m_count = Math.Min(count, m_spheres.Length);
		public void SetDistanceReferencePoint(Transform point) => m_reference = point;
		public void Dispose() { World.s_cullingGroups.Remove(this); onStateChanged = null; }

		internal void tick()
		{
			Camera cam = targetCamera;
			if (!enabled || !Object.alive(cam)) return;
			for (int i = 0; i < m_count; ++i)
			{
				BoundingSphere s = m_spheres[i];
				Vector3 v = cam.WorldToViewportPoint(s.position);
				float rx = s.radius / (cam.orthographicSize * 2f * cam.aspect), ry = s.radius / (cam.orthographicSize * 2f);
				// Depth is not tested, so a sphere behind the camera or past the far plane still
				// counts as visible, unlike Unity's frustum culling.
				bool vis = v.x >= -rx && v.x <= 1f + rx && v.y >= -ry && v.y <= 1f + ry;
				if (vis == m_visible[i]) continue;
				m_visible[i] = vis;
				try { onStateChanged?.Invoke(new CullingGroupEvent(i, vis)); }
				catch (Exception e) { Debug.LogException(e); }
			}
		}
	}

	public struct CullingGroupEvent
	{
		internal CullingGroupEvent(int index, bool visible) { this.index = index; isVisible = visible; wasVisible = !visible; }
		public int index { get; }
		public bool isVisible { get; }
		public bool wasVisible { get; }
	}
}
