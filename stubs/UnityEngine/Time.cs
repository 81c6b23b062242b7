// Stand-in for UnityEngine.Time (Unity engine): a fixed frame step set by the host, scaled by timeScale.
namespace UnityEngine
{
	public static class Time
	{
		internal const float c_frame = 1f / 30f;

		public static float timeScale { get; set; } = 1f;
		public static float deltaTime { get; internal set; }
		public static float unscaledDeltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float unscaledTime { get; internal set; }
		/// <summary>
		/// Unity reads the real clock here, but this is the sum of fixed frame steps, so sleeping
		/// does not move it.
		/// </summary>
		public static float realtimeSinceStartup => unscaledTime;
		public static float fixedDeltaTime { get; set; } = 0.02f;
		public static int frameCount { get; internal set; }

		internal static void reset()
		{
			timeScale = 1f; deltaTime = 0f; unscaledDeltaTime = 0f; time = 0f; unscaledTime = 0f; frameCount = 0;
			fixedDeltaTime = 0.02f;
		}

		internal static void advance()
		{
			frameCount++;
			unscaledDeltaTime = c_frame;
			deltaTime = c_frame * timeScale;
			unscaledTime += unscaledDeltaTime;
			time += deltaTime;
		}
	}
}
