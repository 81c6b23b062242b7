// Stand-in for UnityEngine.RectTransform (Unity engine): anchored position (the local x/y) and size; no layout maths.
using UnityEngine;

namespace UnityEngine
{
	public sealed class RectTransform : Transform
	{
		Vector2 m_sizeDelta = new Vector2(100f, 100f);

		public Vector2 sizeDelta { get => m_sizeDelta; set => m_sizeDelta = value; }
		public Vector2 anchoredPosition
		{
			get => new Vector2(m_localPosition.x, m_localPosition.y);
			set => m_localPosition = new Vector3(value.x, value.y, m_localPosition.z);
		}
	}
}
