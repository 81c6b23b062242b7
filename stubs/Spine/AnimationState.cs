// Stand-in for Spine.AnimationState (Spine runtime): plays animations on tracks, fires their events and Complete.
using System.Collections.Generic;

namespace Spine
{
	public class AnimationState
	{
		public delegate void TrackEntryDelegate(TrackEntry trackEntry);
		public delegate void TrackEntryEventDelegate(TrackEntry trackEntry, Event e);

		/// <summary>Each time an entry's animation reaches its end (each loop for a looping one).</summary>
		public event TrackEntryDelegate Complete;
		/// <summary>Each event key the track time passes.</summary>
		public event TrackEntryEventDelegate Event;

		readonly SkeletonData m_data;
		readonly List<TrackEntry> m_tracks = new List<TrackEntry>();

		public AnimationState(SkeletonData data)
		{
			m_data = data;
		}

		public TrackEntry GetCurrent(int trackIndex)
		{
			return trackIndex < m_tracks.Count ? m_tracks[trackIndex] : null;
		}

		/// <summary>Plays the animation at once on that track, dropping what was queued there.</summary>
		public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop)
		{
			var entry = new TrackEntry(trackIndex, m_data.FindAnimation(animationName), loop, 0f);
			while (m_tracks.Count <= trackIndex)
				m_tracks.Add(null);
			m_tracks[trackIndex] = entry;
			return entry;
		}

		/// <summary>
		/// Queues the animation after the last one of the track. delay &lt;= 0: at the previous one's end (its next
		/// loop end if it loops) plus delay; delay &gt; 0: that long after the previous one started. On an empty
		/// track it plays after delay.
		/// </summary>
		public TrackEntry AddAnimation(int trackIndex, string animationName, bool loop, float delay)
		{
			TrackEntry last = GetCurrent(trackIndex);
			if (last == null)
			{
				var first = SetAnimation(trackIndex, animationName, loop);
				first.Delay = delay;
				return first;
			}
			while (last.Next != null)
				last = last.Next;
			if (delay <= 0f)
			{
				float duration = last.Animation.Duration;
				if (duration <= 0f)
					delay += last.TrackTime;
				else if (last.Loop)
					delay += duration * (1 + (int)(last.TrackTime / duration));
				else
					delay += System.Math.Max(duration, last.TrackTime);
			}
			var entry = new TrackEntry(trackIndex, m_data.FindAnimation(animationName), loop, delay);
			last.Next = entry;
			return entry;
		}

		/// <summary>Advances every track by delta seconds.</summary>
		public void Update(float delta)
		{
			for (int i = 0; i < m_tracks.Count; i++)
			{
				if (m_tracks[i] != null)
					updateTrack(i, delta);
			}
		}

		void updateTrack(int trackIndex, float delta)
		{
			TrackEntry entry = m_tracks[trackIndex];
			if (entry.Delay > 0f)
			{
				entry.Delay -= delta;
				if (entry.Delay > 0f)
					return;
				delta = -entry.Delay;
				entry.Delay = 0f;
			}
			float from = entry.TrackTime;
			entry.TrackTime += delta;
			fire(entry, from, entry.TrackTime);
			// A handler may have set another animation on the track.
			if (m_tracks[trackIndex] != entry)
				return;
			TrackEntry next = entry.Next;
			if (next != null && entry.TrackTime >= next.Delay)
			{
				float overflow = entry.TrackTime - next.Delay;
				next.Delay = 0f;
				m_tracks[trackIndex] = next;
				updateTrack(trackIndex, overflow);
			}
		}

		/// <summary>Fires the events keyed in (from, to] of track time and Complete at each end crossed (once if not looping).</summary>
		void fire(TrackEntry entry, float from, float to)
		{
			float duration = entry.Animation.Duration;
			if (duration <= 0f)
			{
				if (from <= 0f && to > 0f && Complete != null)
					Complete(entry);
				return;
			}
			if (!entry.Loop && from >= duration)
				return;
			for (int loop = (int)(from / duration); loop * duration <= to; loop++)
			{
				float a = from - loop * duration;
				float b = to - loop * duration;
				if (a >= duration)
					continue;
				foreach (var e in entry.Animation.events.ToArray())
				{
					float time = System.Math.Min(e.Time, duration);
					bool passed = (from <= 0f && loop == 0 ? time >= a : time > a) && (time <= b);
					if (passed && Event != null)
						Event(entry, e);
				}
				if (b >= duration && Complete != null)
					Complete(entry);
				if (!entry.Loop)
					break;
			}
		}
	}
}
