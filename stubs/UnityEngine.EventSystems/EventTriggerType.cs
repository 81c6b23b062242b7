// Stand-in for UnityEngine.EventSystems.EventTriggerType (Unity UI): the pointer events only.
namespace UnityEngine.EventSystems
{
	public enum EventTriggerType
	{
		PointerDown = 2,
		PointerUp = 3,
		PointerClick = 4,
	}
}
