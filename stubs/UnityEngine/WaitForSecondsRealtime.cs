// Stand-in for UnityEngine.WaitForSecondsRealtime (Unity engine): waits in unscaled time.
namespace UnityEngine
{
	public class WaitForSecondsRealtime : YieldInstruction
	{
		public float waitTime { get; set; }
		public WaitForSecondsRealtime(float time) { waitTime = time; }
	}
}
