// Stand-in for the pointer handler interfaces of UnityEngine.EventSystems (Unity UI).
namespace UnityEngine.EventSystems
{
	public interface IEventSystemHandler { }

	public interface IPointerDownHandler : IEventSystemHandler
	{
		void OnPointerDown(PointerEventData eventData);
	}

	public interface IPointerUpHandler : IEventSystemHandler
	{
		void OnPointerUp(PointerEventData eventData);
	}

	public interface IPointerClickHandler : IEventSystemHandler
	{
		void OnPointerClick(PointerEventData eventData);
	}
}
