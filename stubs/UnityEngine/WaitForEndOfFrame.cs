// Stand-in for UnityEngine.WaitForEndOfFrame (Unity engine): resumes on the next frame here.
namespace UnityEngine
{
	public sealed class WaitForEndOfFrame : YieldInstruction { }
}
