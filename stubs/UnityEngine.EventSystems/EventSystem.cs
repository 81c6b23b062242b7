// Stand-in for UnityEngine.EventSystems.EventSystem (Unity UI).
namespace UnityEngine.EventSystems
{
	/// <summary>
	/// One event system that always exists. Pointer events reach UI objects only through the host
	/// (Host.click/press/release), never through a raycast from the mouse, so the mouse is never over UI.
	/// </summary>
	public class EventSystem
	{
		static readonly EventSystem s_current = new EventSystem();

		public static EventSystem current
		{
			get { return s_current; }
		}

		public bool IsPointerOverGameObject()
		{
			return false;
		}
	}
}
