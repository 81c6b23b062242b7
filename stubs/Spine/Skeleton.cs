// Stand-in for Spine.Skeleton (Spine runtime).
using System.Collections.Generic;

namespace Spine
{
	public class Skeleton
	{
		readonly Dictionary<string, Bone> m_bones = new Dictionary<string, Bone>();

		public Skeleton(SkeletonData data)
		{
			Data = data;
		}

		public SkeletonData Data { get; private set; }

		/// <summary>A bone the view data does not place sits at the skeleton's origin.</summary>
		public Bone FindBone(string boneName)
		{
			Bone bone;
			if (!m_bones.TryGetValue(boneName, out bone))
			{
				float[] p;
				Data.bones.TryGetValue(boneName, out p);
				m_bones[boneName] = bone = new Bone(boneName, p != null ? p[0] : 0f, p != null ? p[1] : 0f);
			}
			return bone;
		}

		/// <summary>The fixed box of the placeholder skeleton (view data "bounds"; 1 x 1 around the origin by default).</summary>
		public void GetBounds(out float x, out float y, out float width, out float height, ref float[] vertexBuffer)
		{
			if (vertexBuffer == null)
				vertexBuffer = new float[8];
			x = Data.bounds[0];
			y = Data.bounds[1];
			width = Data.bounds[2];
			height = Data.bounds[3];
		}
	}
}
