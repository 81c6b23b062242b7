// Stand-in for Spine.Animation (Spine runtime): a name, a duration and its event keys.
using System.Collections.Generic;

namespace Spine
{
	public class Animation
	{
		internal readonly List<Event> events = new List<Event>();

		public Animation(string name, float duration)
		{
			Name = name;
			Duration = duration;
		}

		public string Name { get; private set; }
		public float Duration { get; set; }
	}
}
