// Stand-in for UnityEngine.Component (Unity engine).
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Forwards lookups to the owning GameObject and walks its transform tree depth first, parent
	/// before children.
	/// </summary>
	public class Component : Object
	{
		internal GameObject m_gameObject;

		public GameObject gameObject => m_gameObject;
		public Transform transform => m_gameObject?.m_transform;
		public override string name { get => m_gameObject != null ? m_gameObject.name : base.name; set { if (m_gameObject != null) m_gameObject.name = value; } }
		public string tag { get => m_gameObject.tag; set => m_gameObject.tag = value; }

		public T GetComponent<T>() => m_gameObject.GetComponent<T>();

		public T GetComponentInChildren<T>() => GetComponentInChildren<T>(false);
		public T GetComponentInChildren<T>(bool includeInactive)
		{
			List<T> r = new List<T>();
			GetComponentsInChildren(includeInactive, r);
			return r.Count > 0 ? r[0] : default(T);
		}
		public T[] GetComponentsInChildren<T>() => GetComponentsInChildren<T>(false);
		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			List<T> r = new List<T>();
			GetComponentsInChildren(includeInactive, r);
			return r.ToArray();
		}
		public void GetComponentsInChildren<T>(bool includeInactive, List<T> result)
		{
			result.Clear();
			collect(transform, includeInactive, result);
		}
		static void collect<T>(Transform t, bool includeInactive, List<T> result)
		{
			if (!includeInactive && !t.m_gameObject.activeInHierarchy) return;
			foreach (Component c in t.m_gameObject.m_components)
				if (c is T x && !c.m_destroyed) result.Add(x);
			foreach (Transform ch in t.m_children.ToArray()) collect(ch, includeInactive, result);
		}
	}
}
