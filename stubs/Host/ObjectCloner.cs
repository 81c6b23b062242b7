// Engine stand-in internals (no Unity counterpart): Instantiate of an object not built from a view: a copy of its hierarchy,
// components and field values (references into the copied hierarchy point at the copies).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine
{
	internal static class ObjectCloner
	{
		const BindingFlags c_all = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		internal static GameObject clone(GameObject src)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			List<Component> comps = new List<Component>();
			GameObject copy = cloneTree(src, null, map, comps);
			foreach (Component s in comps) copyFields(s, (Component)map[s], map);
			return copy;
		}

		static GameObject cloneTree(GameObject s, Transform parent, Dictionary<Object, Object> map, List<Component> comps)
		{
			GameObject g = new GameObject(s.name, s.m_transform is RectTransform);
			if (parent != null) g.m_transform.SetParent(parent, false);
			g.m_activeSelf = s.m_activeSelf;
			g.tag = s.tag;
			g.layer = s.layer;
			map[s] = g;
			map[s.m_transform] = g.m_transform;
			comps.Add(s.m_transform);
			Transform st = s.m_transform, gt = g.m_transform;
			gt.m_localPosition = st.m_localPosition; gt.m_localRotation = st.m_localRotation; gt.m_localScale = st.m_localScale;
			foreach (Component c in s.m_components)
			{
				if (c is Transform || c.m_destroyed) continue;
				map[c] = g.AddComponent(c.GetType());
				comps.Add(c);
			}
			foreach (Transform ch in st.m_children) cloneTree(ch.m_gameObject, gt, map, comps);
			return g;
		}

		static object mapValue(object v, Type declared, Dictionary<Object, Object> map)
		{
			switch (v)
			{
				case null: return null;
				case Object o: return map.TryGetValue(o, out Object m) ? m : o;
				// A copied UnityEvent comes out as a new, empty event in this stub, while Unity's
				// Instantiate keeps the listeners set in the Inspector.
				case UnityEventBase e: return Activator.CreateInstance(e.GetType());
				case Array a:
					Array arr = (Array)a.Clone();
					for (int i = 0; i < arr.Length; ++i) arr.SetValue(mapValue(arr.GetValue(i), null, map), i);
					return arr;
				case IList l when v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>):
					IList list = (IList)Activator.CreateInstance(v.GetType());
					foreach (object x in l) list.Add(mapValue(x, null, map));
					return list;
				// Other reference values, including nested serializable class instances, are
				// shared with the source here; Unity's Instantiate gives the copy its own
				// instances.
				default: return v;
			}
		}

		static void copyFields(Component s, Component d, Dictionary<Object, Object> map)
		{
			if (s is Behaviour sb) ((Behaviour)d).m_enabled = sb.m_enabled;
			if (s is MonoBehaviour && s.GetType().Assembly != typeof(World).Assembly)
			{
				// a game script: Unity copies its serialized fields only
				foreach (FieldInfo f in ViewLoader.serializedFields(s.GetType())) f.SetValue(d, mapValue(f.GetValue(s), f.FieldType, map));
				return;
			}
			Type stop = s is Transform ? typeof(Transform) : s is MonoBehaviour ? typeof(MonoBehaviour) : s is Behaviour ? typeof(Behaviour) : typeof(Component);
			for (Type t = s.GetType(); t != null && t != stop; t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(c_all))
					f.SetValue(d, mapValue(f.GetValue(s), f.FieldType, map));
			if (s is Animator sa)
			{
				Animator da = (Animator)d;
				da.m_events.Clear();
				Func<GameObject, GameObject> remap = g => g != null && map.TryGetValue(g, out Object m) ? (GameObject)m : g;
				foreach (Animator.AnimationEventData e in sa.m_events)
					da.m_events.Add(new Animator.AnimationEventData { time = e.time, handler = e.handler.remap(remap) });
			}
		}
	}
}
