// Stand-in for MoreMountains.NiceVibrations.MMVibrationManager (Nice Vibrations): nothing shakes; vibrations are counted.
namespace MoreMountains.NiceVibrations
{
	public static class MMVibrationManager
	{
		public static int vibrateCount { get; private set; }

		public static void Vibrate() { vibrateCount++; }

		internal static void reset() { vibrateCount = 0; }
	}
}
