// Stand-in for UnityEngine.RuntimeAnimatorController (Unity engine): an art placeholder.
namespace UnityEngine
{
	public class RuntimeAnimatorController : Object { }
}
