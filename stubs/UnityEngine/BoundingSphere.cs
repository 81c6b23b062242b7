// Stand-in for UnityEngine.BoundingSphere (Unity engine).
namespace UnityEngine
{
	public struct BoundingSphere
	{
		public Vector3 position;
		public float radius;
	}
}
