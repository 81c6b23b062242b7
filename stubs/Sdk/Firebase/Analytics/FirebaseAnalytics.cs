// Stand-in for Firebase.Analytics.FirebaseAnalytics (Firebase Unity SDK). Nothing is sent: events, user properties and the
// user id are kept in memory and can be listed.
using System.Collections.Generic;

namespace Firebase.Analytics
{
	public static class FirebaseAnalytics
	{
		public const string UserPropertySignUpMethod = "sign_up_method";

		/// <summary>Each event as "name" or "name param=value,param=value", oldest first.</summary>
		public static readonly List<string> loggedEvents = new List<string>();
		public static readonly Dictionary<string, string> userProperties = new Dictionary<string, string>();
		public static string userId { get; private set; }
		public static bool isCollectionEnabled { get; private set; } = true;

		public static void SetAnalyticsCollectionEnabled(bool enabled) { isCollectionEnabled = enabled; }
		public static void SetUserId(string id) { userId = id; }

		// A null value removes the property, as in the SDK.
		public static void SetUserProperty(string name, string property)
		{
			if (!isCollectionEnabled) return;
			if (property == null) userProperties.Remove(name);
			else userProperties[name] = property;
		}

		public static void LogEvent(string name) => LogEvent(name, new Parameter[0]);
		public static void LogEvent(string name, string parameterName, string parameterValue) => LogEvent(name, new Parameter(parameterName, parameterValue));
		public static void LogEvent(string name, string parameterName, double parameterValue) => LogEvent(name, new Parameter(parameterName, parameterValue));
		public static void LogEvent(string name, string parameterName, long parameterValue) => LogEvent(name, new Parameter(parameterName, parameterValue));
		public static void LogEvent(string name, string parameterName, int parameterValue) => LogEvent(name, new Parameter(parameterName, parameterValue));

		public static void LogEvent(string name, params Parameter[] parameters)
		{
			if (!isCollectionEnabled) return;
			var texts = new List<string>();
			foreach (var parameter in parameters) texts.Add(parameter.ToString());
			loggedEvents.Add(texts.Count == 0 ? name : name + " " + string.Join(",", texts));
		}

		internal static void reset()
		{
			loggedEvents.Clear();
			userProperties.Clear();
			userId = null;
			isCollectionEnabled = true;
		}
	}
}
