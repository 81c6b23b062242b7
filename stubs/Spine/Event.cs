// Stand-in for Spine.Event (Spine runtime): an event key of an animation.
namespace Spine
{
	public class Event
	{
		public Event(float time, EventData data)
		{
			Time = time;
			Data = data;
		}

		public EventData Data { get; private set; }
		public float Time { get; private set; }
	}
}
