// Stand-in for UnityEngine.Sprite (Unity engine).
namespace UnityEngine
{
	public class Sprite : Object
	{
		public Texture2D texture { get; internal set; }
		public Rect rect { get; internal set; }
		public Vector2 pivot { get; internal set; }
		public Bounds bounds => new Bounds(Vector3.zero, new Vector3(rect.width / 100f, rect.height / 100f, 0f));

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) =>
			new Sprite { texture = texture, rect = rect, pivot = pivot, name = texture != null ? texture.name : "" };
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit) => Create(texture, rect, pivot);
	}
}
