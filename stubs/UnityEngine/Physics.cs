// Stand-in for UnityEngine.Physics (Unity engine): raycasts against the bounds of active colliders.
namespace UnityEngine
{
	public static class Physics
	{
		public const int DefaultRaycastLayers = -5;

		public static bool Raycast(Ray ray, out RaycastHit hitInfo) => Raycast(ray, out hitInfo, float.PositiveInfinity);
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) => Raycast(ray, out hitInfo, maxDistance, DefaultRaycastLayers);
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = default(RaycastHit);
			bool found = false;
			foreach (Collider c in World.colliders())
			{
				if (!c.live || ((1 << c.gameObject.layer) & layerMask) == 0) continue;
				// Only the collider and distance are set here, where Unity also fills the point,
				// normal and the other hit fields.
				if (c.bounds.IntersectRay(ray, out float d) && d <= maxDistance && (!found || d < hitInfo.m_distance))
				{
					found = true;
					hitInfo.m_collider = c;
					hitInfo.m_distance = d;
				}
			}
			return found;
		}
	}
}
