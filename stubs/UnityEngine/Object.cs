// Stand-in for UnityEngine.Object (Unity engine): == null once destroyed, deferred Destroy, Instantiate, Find.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		static int s_nextId;

		internal bool m_destroyed;
		internal int m_instanceId = ++s_nextId;
		string m_name = "";

		public virtual string name { get => m_name; set => m_name = value ?? ""; }

		// Instantiate of an asset (not a game object or component): a shallow copy.
		internal virtual Object cloneAsset()
		{
			Object o = (Object)MemberwiseClone();
			o.m_instanceId = ++s_nextId;
			return o;
		}

		internal static bool alive(Object o) => !ReferenceEquals(o, null) && !o.m_destroyed;

		public static implicit operator bool(Object o) => alive(o);
		public static bool operator ==(Object a, Object b)
		{
			bool la = alive(a), lb = alive(b);
			if (!la || !lb) return la == lb;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object o) => o is Object u ? this == u : (o == null && !alive(this));
		public override int GetHashCode() => m_instanceId;
		public override string ToString() => alive(this) ? m_name + " (" + GetType().Name + ")" : "null";

		public static void Destroy(Object obj) => World.destroy(obj);
		/// <summary>
		/// Unity only honours this for root objects and warns for a child, but here a child marks
		/// its whole root hierarchy to be kept, and anything that is neither a GameObject nor a
		/// Component is ignored.
		/// </summary>
		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			if (go != null) go.transform.root.gameObject.m_keep = true;
		}

		public static T Instantiate<T>(T original) where T : Object => (T)World.instantiate(original, null, false);
		public static T Instantiate<T>(T original, Transform parent) where T : Object => (T)World.instantiate(original, parent, false);
		public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object => (T)World.instantiate(original, parent, worldPositionStays);

		public static Object FindObjectOfType(Type type)
		{
			foreach (Object o in World.findObjects(type, false)) return o;
			return null;
		}
		public static T FindObjectOfType<T>() where T : Object => (T)FindObjectOfType(typeof(T));
		public static T[] FindObjectsOfType<T>() where T : Object => World.findObjects(typeof(T), false).ConvertAll(o => (T)o).ToArray();
	}
}
