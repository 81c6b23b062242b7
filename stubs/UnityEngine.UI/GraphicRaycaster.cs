// Stand-in for UnityEngine.UI.GraphicRaycaster (Unity UI): a marker component (pointer events come from the host).
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	public class GraphicRaycaster : UIBehaviour
	{
	}
}
