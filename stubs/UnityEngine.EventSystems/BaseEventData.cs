// Stand-in for UnityEngine.EventSystems.BaseEventData (Unity UI).
namespace UnityEngine.EventSystems
{
	public class BaseEventData
	{
		public BaseEventData(EventSystem eventSystem)
		{
		}
	}
}
