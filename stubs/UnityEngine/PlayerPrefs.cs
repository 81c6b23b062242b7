// Stand-in for UnityEngine.PlayerPrefs (Unity engine): kept in PlayerPrefs.json under persistentDataPath, written on every change.
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static Dictionary<string, JValue> s_values;

		static string file => Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");

		static Dictionary<string, JValue> values
		{
			get
			{
				if (s_values == null)
				{
					s_values = new Dictionary<string, JValue>();
					if (File.Exists(file))
						foreach (var kv in JObject.Parse(File.ReadAllText(file))) s_values[kv.Key] = (JValue)kv.Value;
				}
				return s_values;
			}
		}

		internal static void reset() { s_values = null; }

		public static bool HasKey(string key) => values.ContainsKey(key);
		public static int GetInt(string key, int defaultValue) => values.TryGetValue(key, out JValue v) && v.Type == JTokenType.Integer ? (int)v : defaultValue;
		public static string GetString(string key) => GetString(key, "");
		public static string GetString(string key, string defaultValue) => values.TryGetValue(key, out JValue v) && v.Type == JTokenType.String ? (string)v : defaultValue;

		/// <summary>
		/// Every change here writes the file at once, where Unity holds changes in memory until
		/// Save or quit.
		/// </summary>
		public static void SetInt(string key, int value) { values[key] = new JValue(value); Save(); }
		public static void SetString(string key, string value) { values[key] = new JValue(value ?? ""); Save(); }
		public static void DeleteAll() { values.Clear(); Save(); }

		public static void Save()
		{
			JObject o = new JObject();
			foreach (var kv in values) o[kv.Key] = kv.Value;
			Directory.CreateDirectory(Path.GetDirectoryName(file));
			File.WriteAllText(file, o.ToString(Formatting.None));
		}
	}
}
