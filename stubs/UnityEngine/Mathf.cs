// Stand-in for UnityEngine.Mathf (Unity engine).
using System;

namespace UnityEngine
{
	/// <summary>
	/// Holds only a handful of Unity's Mathf helpers.
	/// </summary>
	public static class Mathf
	{
		public const float Rad2Deg = 57.29578f;

		public static float Clamp(float v, float min, float max) => v < min ? min : (v > max ? max : v);
		public static int Clamp(int v, int min, int max) => v < min ? min : (v > max ? max : v);
		public static float Clamp01(float v) => Clamp(v, 0f, 1f);
		public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp01(t);
		public static float Atan2(float y, float x) => (float)Math.Atan2(y, x);
		public static float Min(float a, float b) => a < b ? a : b;
		public static float Max(float a, float b) => a > b ? a : b;
	}
}
