// Stand-in for UnityEngine.Debug (Unity engine): prints to stdout and keeps every line in Host.log (errors also in Host.errors).
using System;

namespace UnityEngine
{
	public static class Debug
	{
		public static void Log(object message) => Host.write("", message);
		public static void LogWarning(object message) => Host.write("Warning: ", message);
		public static void LogError(object message) => Host.write("Error: ", message);
		public static void LogException(Exception exception) => Host.write("Exception: ", exception);
	}
}
