// Stand-in for UnityEngine.RectTransform (Unity engine): anchored position (the local x/y), size, pivot and anchors; no layout maths.
using UnityEngine;

namespace UnityEngine
{
	public sealed class RectTransform : Transform
	{
		Vector2 m_sizeDelta = new Vector2(100f, 100f);

		public Vector2 sizeDelta { get => m_sizeDelta; set => m_sizeDelta = value; }
		public Vector2 pivot { get; set; } = new Vector2(0.5f, 0.5f);
		public Vector2 anchorMin { get; set; } = new Vector2(0.5f, 0.5f);
		public Vector2 anchorMax { get; set; } = new Vector2(0.5f, 0.5f);
		public Vector2 anchoredPosition
		{
			get => new Vector2(m_localPosition.x, m_localPosition.y);
			set => m_localPosition = new Vector3(value.x, value.y, m_localPosition.z);
		}
		public Vector3 anchoredPosition3D { get => m_localPosition; set => m_localPosition = value; }
		public Rect rect => new Rect(-pivot.x * m_sizeDelta.x, -pivot.y * m_sizeDelta.y, m_sizeDelta.x, m_sizeDelta.y);
		public void SetSizeWithCurrentAnchors(Axis axis, float size)
		{
			if (axis == Axis.Horizontal) m_sizeDelta.x = size; else m_sizeDelta.y = size;
		}

		public enum Axis { Horizontal = 0, Vertical = 1 }
	}
}
