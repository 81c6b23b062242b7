// Stand-in for UnityEngine.Rigidbody (Unity engine): values only; there is no physics simulation.
namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public Vector3 position { get => transform.position; set => transform.position = value; }
	}
}
