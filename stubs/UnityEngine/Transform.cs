// Stand-in for UnityEngine.Transform (Unity engine): the object tree and local/world position, rotation and scale.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		internal Transform m_parent;
		internal readonly List<Transform> m_children = new List<Transform>();
		internal Vector3 m_localPosition;
		internal Quaternion m_localRotation = Quaternion.identity;
		internal Vector3 m_localScale = Vector3.one;

		public Transform parent { get => m_parent; set => SetParent(value, true); }
		public Transform root { get { Transform t = this; while (t.m_parent != null) t = t.m_parent; return t; } }
		public IEnumerator GetEnumerator() => m_children.ToArray().GetEnumerator();

		public Vector3 localPosition { get => m_localPosition; set => m_localPosition = value; }
		public Vector3 localScale { get => m_localScale; set => m_localScale = value; }
		public Vector3 localEulerAngles { get => m_localRotation.eulerAngles; set => m_localRotation = Quaternion.Euler(value); }

		public Vector3 position
		{
			get => m_parent != null ? m_parent.TransformPoint(m_localPosition) : m_localPosition;
			set => m_localPosition = m_parent != null ? m_parent.InverseTransformPoint(value) : value;
		}
		public Quaternion rotation
		{
			get => m_parent != null ? m_parent.rotation * m_localRotation : m_localRotation;
			set => m_localRotation = m_parent != null ? Quaternion.Inverse(m_parent.rotation) * value : value;
		}
		public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
		public Vector3 lossyScale => m_parent != null ? Vector3.Scale(m_parent.lossyScale, m_localScale) : m_localScale;

		public Vector3 right { get => rotation * Vector3.right; }
		public Vector3 forward { get => rotation * Vector3.forward; }

		public Vector3 TransformPoint(Vector3 p) => position + rotation * Vector3.Scale(lossyScale, p);
		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 l = Quaternion.Inverse(rotation) * (p - position), s = lossyScale;
			return new Vector3(s.x != 0f ? l.x / s.x : 0f, s.y != 0f ? l.y / s.y : 0f, s.z != 0f ? l.z / s.z : 0f);
		}
		public Vector3 TransformDirection(Vector3 d) => rotation * d;

		public void Translate(Vector3 translation) => Translate(translation, Space.Self);
		public void Translate(Vector3 translation, Space relativeTo) => position += relativeTo == Space.Self ? TransformDirection(translation) : translation;

		public void SetParent(Transform p) => SetParent(p, true);
		public void SetParent(Transform p, bool worldPositionStays)
		{
			if (p == m_parent) return;
			for (Transform a = p; a != null; a = a.m_parent) if (a == this) return;
			Vector3 pos = position, scale = lossyScale;
			Quaternion rot = rotation;
			World.changeActivation(m_gameObject, () =>
			{
				if (m_parent != null) m_parent.m_children.Remove(this);
				else World.removeRoot(m_gameObject);
				m_parent = p;
				if (p != null) p.m_children.Add(this);
				else World.addRoot(m_gameObject);
			});
			if (worldPositionStays)
			{
				position = pos;
				rotation = rot;
				Vector3 ps = p != null ? p.lossyScale : Vector3.one;
				m_localScale = new Vector3(ps.x != 0f ? scale.x / ps.x : scale.x, ps.y != 0f ? scale.y / ps.y : scale.y, ps.z != 0f ? scale.z / ps.z : scale.z);
			}
		}

		/// <summary>
		/// Here a root object is left where it is, while Unity reorders root objects within the
		/// scene.
		/// </summary>
		public void SetSiblingIndex(int index)
		{
			if (m_parent == null) return;
			List<Transform> list = m_parent.m_children;
			list.Remove(this);
			list.Insert(Mathf.Clamp(index, 0, list.Count), this);
		}
		public void SetAsFirstSibling() => SetSiblingIndex(0);

		public Transform Find(string n)
		{
			Transform t = this;
			foreach (string part in n.Split('/'))
			{
				Transform next = null;
				foreach (Transform c in t.m_children) if (c.m_gameObject.name == part) { next = c; break; }
				if (next == null) return null;
				t = next;
			}
			return t;
		}
	}
}
