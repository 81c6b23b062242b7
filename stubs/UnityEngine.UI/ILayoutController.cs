// Stand-in for UnityEngine.UI.ILayoutController (Unity UI).
namespace UnityEngine.UI
{
	public interface ILayoutController
	{
	}
}
