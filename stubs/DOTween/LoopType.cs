// Stand-in for DG.Tweening.LoopType (DOTween).
namespace DG.Tweening
{
	public enum LoopType
	{
		Restart,
		Yoyo,
	}
}
