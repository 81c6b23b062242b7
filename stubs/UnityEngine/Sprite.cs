// Stand-in for UnityEngine.Sprite (Unity engine).
namespace UnityEngine
{
	/// <summary>
	/// Sprite.Create only records the texture, rect and pivot.
	/// </summary>
	public class Sprite : Object
	{
		public Texture2D texture { get; internal set; }
		public Rect rect { get; internal set; }
		public Vector2 pivot { get; internal set; }

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) =>
			new Sprite { texture = texture, rect = rect, pivot = pivot, name = texture != null ? texture.name : "" };
	}
}
