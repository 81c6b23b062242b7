// Stand-in for UnityEngine.RenderSettings (Unity engine): values are kept.
namespace UnityEngine
{
	public static class RenderSettings
	{
		public static Color ambientLight { get; set; } = Color.gray;
		public static Color fogColor { get; set; } = Color.gray;
		public static float fogEndDistance { get; set; } = 300f;
	}
}
