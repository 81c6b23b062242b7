// Stand-in for Spine.SkeletonBounds (Spine runtime): the skeleton's axis-aligned box.
namespace Spine
{
	public class SkeletonBounds
	{
		public float MinX { get; private set; }
		public float MinY { get; private set; }
		public float MaxX { get; private set; }
		public float MaxY { get; private set; }

		/// <summary>
		/// updateAabb is ignored and the box always comes from Skeleton.GetBounds, unlike Spine,
		/// which measures only bounding-box attachments.
		/// </summary>
		public void Update(Skeleton skeleton, bool updateAabb)
		{
			float x, y, width, height;
			float[] buffer = null;
			skeleton.GetBounds(out x, out y, out width, out height, ref buffer);
			MinX = x;
			MinY = y;
			MaxX = x + width;
			MaxY = y + height;
		}
	}
}
