// Stand-in for Spine.Bone (Spine runtime): a bone at a fixed place in skeleton space.
namespace Spine
{
	public class Bone
	{
		public Bone(string name, float worldX, float worldY)
		{
			Name = name;
			WorldX = worldX;
			WorldY = worldY;
		}

		public string Name { get; private set; }
		public float WorldX { get; private set; }
		public float WorldY { get; private set; }
	}
}
