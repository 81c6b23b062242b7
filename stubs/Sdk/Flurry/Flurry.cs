// Stand-in for FlurrySDK.Flurry and its Builder (Flurry Unity SDK). Nothing is sent: the session that Build starts is kept.
namespace FlurrySDK
{
	public class Flurry
	{
		public enum LogLevel { VERBOSE = 2, WARN = 5 }

		/// <summary>The key of the started session (null before Build), and its settings.</summary>
		public static string startedApiKey { get; private set; }
		public static bool isCrashReportingEnabled { get; private set; }
		public static bool isLogEnabled { get; private set; }
		public static LogLevel logLevel { get; private set; } = LogLevel.WARN;

		public class Builder
		{
			bool m_crashReporting = true;
			bool m_logEnabled;
			LogLevel m_logLevel = LogLevel.WARN;

			public Builder WithCrashReporting(bool crashReporting) { m_crashReporting = crashReporting; return this; }
			public Builder WithLogEnabled(bool enableLog) { m_logEnabled = enableLog; return this; }
			public Builder WithLogLevel(LogLevel level) { m_logLevel = level; return this; }

			public void Build(string apiKey)
			{
				startedApiKey = apiKey;
				isCrashReportingEnabled = m_crashReporting;
				isLogEnabled = m_logEnabled;
				logLevel = m_logLevel;
			}
		}

		internal static void reset()
		{
			startedApiKey = null;
			isCrashReportingEnabled = isLogEnabled = false;
			logLevel = LogLevel.WARN;
		}
	}
}
