// Stand-in for UnityEngine.UI.MaskableGraphic (Unity UI).
namespace UnityEngine.UI
{
	public abstract class MaskableGraphic : Graphic
	{
	}
}
