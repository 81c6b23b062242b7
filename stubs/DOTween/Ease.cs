// Stand-in for DG.Tweening.Ease (DOTween).
namespace DG.Tweening
{
	public enum Ease
	{
		Linear, InOutSine, InQuad, OutQuad, OutCubic,
	}
}
