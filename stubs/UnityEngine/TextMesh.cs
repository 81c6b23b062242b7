// Stand-in for UnityEngine.TextMesh (Unity engine): a 3D text whose string is kept.
namespace UnityEngine
{
	public class TextMesh : Component
	{
		public string text { get; set; } = "";
	}
}
