// Stand-in for UnityEngine.Handheld (Unity engine): vibrations are counted.
namespace UnityEngine
{
	public static class Handheld
	{
		public static int vibrateCount { get; internal set; }
		public static void Vibrate() { vibrateCount++; }
	}
}
