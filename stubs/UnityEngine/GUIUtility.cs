// Stand-in for UnityEngine.GUIUtility (Unity engine): outside OnGUI there is no clip offset, so points map unchanged.
namespace UnityEngine
{
	public static class GUIUtility
	{
		public static Vector2 ScreenToGUIPoint(Vector2 screenPoint) => screenPoint;
	}
}
