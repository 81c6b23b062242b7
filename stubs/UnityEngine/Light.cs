// Stand-in for UnityEngine.Light (Unity engine): values are kept.
namespace UnityEngine
{
	public class Light : Behaviour
	{
		public Color color { get; set; } = Color.white;
	}
}
