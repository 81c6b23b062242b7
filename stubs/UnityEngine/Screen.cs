// Stand-in for UnityEngine.Screen (Unity engine): a 720x1280 portrait phone.
namespace UnityEngine
{
	public static class Screen
	{
		public static int width => 720;
		public static int height => 1280;
		public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
	}
}
