// Stand-in for Spine.TrackEntry (Spine runtime): one animation playing (or queued) on a track.
namespace Spine
{
	public class TrackEntry
	{
		internal TrackEntry(int trackIndex, Animation animation, bool loop, float delay)
		{
			TrackIndex = trackIndex;
			Animation = animation;
			Loop = loop;
			Delay = delay;
		}

		public int TrackIndex { get; private set; }
		public Animation Animation { get; private set; }
		public bool Loop { get; set; }
		/// <summary>Queued: seconds after the previous entry started. Current: seconds still to wait before playing.</summary>
		public float Delay { get; set; }
		public float TrackTime { get; set; }
		public TrackEntry Next { get; internal set; }
	}
}
