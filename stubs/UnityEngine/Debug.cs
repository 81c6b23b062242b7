// Stand-in for UnityEngine.Debug (Unity engine): prints to stdout and keeps every line in Host.log (errors also in Host.errors).
using System;

namespace UnityEngine
{
	public static class Debug
	{
		public static bool isDebugBuild => true;

		public static void Log(object message) => Host.write("", message);
		public static void Log(object message, Object context) => Host.write("", message);
		public static void LogFormat(string format, params object[] args) => Host.write("", string.Format(format, args));
		public static void LogWarning(object message) => Host.write("Warning: ", message);
		public static void LogWarning(object message, Object context) => Host.write("Warning: ", message);
		public static void LogWarningFormat(string format, params object[] args) => Host.write("Warning: ", string.Format(format, args));
		public static void LogError(object message) => Host.write("Error: ", message);
		public static void LogError(object message, Object context) => Host.write("Error: ", message);
		public static void LogErrorFormat(string format, params object[] args) => Host.write("Error: ", string.Format(format, args));
		public static void LogException(Exception exception) => Host.write("Exception: ", exception);
		public static void LogException(Exception exception, Object context) => Host.write("Exception: ", exception);
		public static void Assert(bool condition) { if (!condition) LogError("Assertion failed"); }
		public static void Assert(bool condition, object message) { if (!condition) LogError("Assertion failed: " + message); }
		public static void DrawLine(Vector3 start, Vector3 end) { }
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
	}
}
