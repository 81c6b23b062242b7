// Stand-in for UnityEngine.UI.LayoutGroup (Unity UI): lays nothing out (no layout maths in the stand-in).
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	/// <summary>
	/// Not abstract here so a view (or a blank placeholder) can hold a plain LayoutGroup. Children keep the
	/// positions they are given.
	/// </summary>
	public class LayoutGroup : UIBehaviour, ILayoutController
	{
		public virtual void CalculateLayoutInputHorizontal() { }
		public virtual void CalculateLayoutInputVertical() { }
		public virtual void SetLayoutHorizontal() { }
		public virtual void SetLayoutVertical() { }
	}
}
