// Stand-in for DG.Tweening.Core.ABSAnimationComponent (DOTween Pro): the base of the animation components.
using UnityEngine;

namespace DG.Tweening.Core
{
	public abstract class ABSAnimationComponent : MonoBehaviour
	{
		public Tween tween;
	}
}
