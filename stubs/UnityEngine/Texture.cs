// Stand-in for UnityEngine.Texture (Unity engine).
namespace UnityEngine
{
	public class Texture : Object
	{
		public virtual int width { get; set; } = 2;
		public virtual int height { get; set; } = 2;
	}
}
