// Stand-in for UnityEngine.Application (Unity engine): an Android player whose data folder the host sets.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Application
	{
		internal static string s_persistentDataPath;
		internal static readonly List<string> s_openedUrls = new List<string>();

		public static string persistentDataPath => s_persistentDataPath ?? (s_persistentDataPath = Host.defaultDataPath());
		public static RuntimePlatform platform => RuntimePlatform.Android;
		public static bool isPlaying => true;
		public static SystemLanguage systemLanguage { get; set; } = SystemLanguage.English;
		public static string identifier => "com.example.fishing";
		public static int targetFrameRate { get; set; } = -1;

		public static void OpenURL(string url)
		{
			s_openedUrls.Add(url);
			Debug.Log("Application.OpenURL " + url);
		}
		/// <summary>
		/// Quit only logs and the program keeps running, unlike Unity, which closes the player.
		/// </summary>
		public static void Quit() => Debug.Log("Application.Quit");
	}
}
