// Stand-in for UnityEngine.Rigidbody (Unity engine): values only; there is no physics simulation.
namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public bool isKinematic { get; set; }
		public bool useGravity { get; set; } = true;
		public Vector3 velocity { get; set; }
		public float mass { get; set; } = 1f;
		public Vector3 position { get => transform.position; set => transform.position = value; }
		public void MovePosition(Vector3 p) => transform.position = p;
		public void AddForce(Vector3 force) { }
	}
}
