// Stand-in for UnityEngine.UI.Graphic (Unity UI).
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	public abstract class Graphic : UIBehaviour
	{
		[SerializeField] protected Color m_Color = Color.white;
		[SerializeField] bool m_RaycastTarget = true;
		[System.NonSerialized] UnityAction m_OnDirtyLayoutCallback;

		public virtual Color color
		{
			get { return m_Color; }
			set { m_Color = value; }
		}

		public virtual bool raycastTarget
		{
			get { return m_RaycastTarget; }
			set { m_RaycastTarget = value; }
		}

		public RectTransform rectTransform
		{
			get { return GetComponent<RectTransform>(); }
		}

		/// <summary>Called at once each time the graphic's layout changes (for a Text: its text or font).</summary>
		public void RegisterDirtyLayoutCallback(UnityAction action)
		{
			m_OnDirtyLayoutCallback += action;
		}

		public virtual void SetLayoutDirty()
		{
			if (m_OnDirtyLayoutCallback != null)
				m_OnDirtyLayoutCallback();
		}
	}
}
