// Stand-in for UnityEngine.Resources (Unity engine): text assets and views from the Resources folder beside the build,
// a blank placeholder for any art path.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Resources
	{
		static readonly Dictionary<string, Object> s_cache = new Dictionary<string, Object>();

		internal static string root => Path.Combine(AppContext.BaseDirectory, "Resources");
		internal static void reset() => s_cache.Clear();

		public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;
		public static Object Load(string path) => Load(path, typeof(Object));

		public static Object Load(string path, Type type)
		{
			if (string.IsNullOrEmpty(path)) return null;
			string key = path + "|" + type.FullName;
			if (s_cache.TryGetValue(key, out Object cached) && Object.alive(cached)) return cached;
			Object r = load(path, type);
			if (r != null) s_cache[key] = r;
			return r;
		}

		static Object load(string path, Type type)
		{
			if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type) || type == typeof(Object))
			{
				GameObject prefab = (GameObject)Load(path, typeof(ViewLoader));
				if (prefab != null) return type == typeof(GameObject) || type == typeof(Object) ? prefab : prefab.GetComponent(type);
				if (type != typeof(Object)) return null;
			}
			if (type == typeof(ViewLoader)) return ViewLoader.build(path, true);
			if (type == typeof(TextAsset) || type == typeof(Object))
			{
				// Unity also loads .html, .htm, .yaml and .fnt files as text assets, but here only
				// these five extensions are tried, in this order.
				foreach (string ext in new[] { ".txt", ".json", ".bytes", ".csv", ".xml" })
				{
					string file = Path.Combine(root, path + ext);
					if (File.Exists(file)) return new TextAsset(File.ReadAllBytes(file)) { name = Path.GetFileName(path) };
				}
				if (type == typeof(TextAsset)) return null;
				type = typeof(Texture2D);
			}
			// Unity returns null for a path with no asset, but here any path reaching this point
			// gets a blank object of the asked type instead.
			return placeholder(path, type);
		}

		// Art: a blank object of the asked type, named after the path.
		static Object placeholder(string path, Type type)
		{
			Object o;
			if (type == typeof(Sprite) || type.IsAssignableFrom(typeof(Sprite)) && type != typeof(Object))
			{
				Texture2D tex = new Texture2D(100, 100);
				o = Sprite.Create(tex, new Rect(0f, 0f, 100f, 100f), new Vector2(0.5f, 0.5f));
			}
			else if (type == typeof(Texture2D) || type == typeof(Texture)) o = new Texture2D(2, 2);
			else if (type.IsAbstract || !typeof(Object).IsAssignableFrom(type) || type.GetConstructor(Type.EmptyTypes) == null) return null;
			else o = (Object)Activator.CreateInstance(type);
			o.name = Path.GetFileName(path);
			return o;
		}
	}
}
