// Stand-in for Spine.SkeletonData (Spine runtime): the placeholder skeleton read from a view's data.
using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace Spine
{
	/// <summary>
	/// Read from JSON (all keys optional):
	/// {"animations": {"casting": 0.6, "Idle": 1.0},
	///  "events": [{"animation": "casting", "name": "casting", "time": 0.3}],
	///  "bones": {"head": [0.5, 0.2]}, "bounds": [-0.5, -0.5, 1, 1]}
	/// An animation not listed lasts 1 s; a bone not listed sits at the origin; bounds are x, y, width, height.
	/// </summary>
	public class SkeletonData
	{
		const float c_defaultDuration = 1f;

		readonly Dictionary<string, Animation> m_animations = new Dictionary<string, Animation>();
		internal readonly Dictionary<string, float[]> bones = new Dictionary<string, float[]>();
		internal float[] bounds = { -0.5f, -0.5f, 1f, 1f };

		internal static SkeletonData parse(string json)
		{
			var data = new SkeletonData();
			if (string.IsNullOrEmpty(json))
				return data;
			var root = JObject.Parse(json);
			if (root["animations"] is JObject animations)
				foreach (var p in animations.Properties())
					data.m_animations[p.Name] = new Animation(p.Name, (float)p.Value);
			if (root["events"] is JArray events)
				foreach (var e in events)
					data.FindAnimation((string)e["animation"]).events.Add(new Event((float)e["time"], new EventData((string)e["name"])));
			if (root["bones"] is JObject bones)
				foreach (var p in bones.Properties())
					data.bones[p.Name] = p.Value.ToObject<float[]>();
			if (root["bounds"] is JArray bounds)
				data.bounds = bounds.ToObject<float[]>();
			return data;
		}

		/// <summary>The placeholder skeleton plays any name: an unlisted animation is made with the default duration.</summary>
		public Animation FindAnimation(string animationName)
		{
			if (animationName == null)
				throw new ArgumentNullException("animationName");
			Animation animation;
			if (!m_animations.TryGetValue(animationName, out animation))
				m_animations[animationName] = animation = new Animation(animationName, c_defaultDuration);
			return animation;
		}
	}
}
