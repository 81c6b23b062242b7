// Stand-in for Spine.Unity.SkeletonExtensions (Spine runtime for Unity).
using UnityEngine;

namespace Spine.Unity
{
	public static class SkeletonExtensions
	{
		/// <summary>The bone's place in world space, for a skeleton drawn by that transform.</summary>
		public static Vector3 GetWorldPosition(this Bone bone, Transform spineGOTransform)
		{
			return spineGOTransform.TransformPoint(new Vector3(bone.WorldX, bone.WorldY, 0f));
		}
	}
}
