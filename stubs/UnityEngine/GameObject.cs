// Stand-in for UnityEngine.GameObject (Unity engine): active flags, tag, components, a Transform (RectTransform for UI).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> m_components = new List<Component>();
		internal Transform m_transform;
		internal bool m_activeSelf = true;
		internal bool m_keep;           // DontDestroyOnLoad (on roots)
		internal bool m_template;       // a loaded prefab: kept out of the world, never updated
		internal string m_viewPath;     // set on the root of an object built from a view: Instantiate builds it again
		string m_tag = "Untagged";

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) : this(name, false) { }

		internal GameObject(string name, bool rect)
		{
			this.name = name;
			m_transform = rect ? new RectTransform() : new Transform();
			m_transform.m_gameObject = this;
			m_components.Add(m_transform);
			World.addRoot(this);
		}

		public Transform transform => m_transform;
		public GameObject gameObject => this;
		/// <summary>
		/// Any int is kept here, while Unity rejects a layer outside 0 to 31 with an error.
		/// </summary>
		public int layer { get; set; }
		public string tag { get => m_tag; set => m_tag = string.IsNullOrEmpty(value) ? "Untagged" : value; }
		public bool CompareTag(string tag) => m_tag == tag;

		public bool activeSelf => m_activeSelf;
		public bool activeInHierarchy
		{
			get
			{
				if (m_destroyed || !m_activeSelf) return false;
				Transform p = m_transform.m_parent;
				return p != null ? p.m_gameObject.activeInHierarchy : !m_template;
			}
		}

		public void SetActive(bool value)
		{
			if (m_activeSelf == value || m_destroyed) return;
			World.changeActivation(this, () => m_activeSelf = value);
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
		public Component AddComponent(Type type) => World.addComponent(this, type);

		public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
		public Component GetComponent(Type type)
		{
			foreach (Component c in m_components)
				if (type.IsInstanceOfType(c) && !c.m_destroyed) return c;
			return null;
		}
		public T GetComponentInChildren<T>() => m_transform.GetComponentInChildren<T>();
		public T[] GetComponentsInChildren<T>() => m_transform.GetComponentsInChildren<T>();

		/// <summary>
		/// A tag that is not defined gives null in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindWithTag(string tag)
		{
			foreach (GameObject go in World.allObjects())
				if (go.m_tag == tag && go.activeInHierarchy) return go;
			return null;
		}
		public static GameObject Find(string name)
		{
			foreach (GameObject go in World.allObjects())
				if (go.activeInHierarchy && (go.name == name || World.pathOf(go).EndsWith("/" + name.TrimStart('/')) || World.pathOf(go) == name.TrimStart('/'))) return go;
			return null;
		}
	}
}
