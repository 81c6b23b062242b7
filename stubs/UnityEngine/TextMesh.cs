// Stand-in for UnityEngine.TextMesh (Unity engine): a 3D text whose string and color are kept.
namespace UnityEngine
{
	public class TextMesh : Component
	{
		public string text { get; set; } = "";
		public Color color { get; set; } = Color.white;
		public Font font { get; set; }
		public int fontSize { get; set; }
	}
}
