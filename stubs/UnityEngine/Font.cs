// Stand-in for UnityEngine.Font (Unity engine): an art placeholder.
namespace UnityEngine
{
	public class Font : Object { }
}
