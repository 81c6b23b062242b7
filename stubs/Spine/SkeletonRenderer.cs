// Stand-in for Spine.Unity.SkeletonRenderer (Spine runtime for Unity): holds the placeholder skeleton.
using Spine;
using UnityEngine;

namespace Spine.Unity
{
	public class SkeletonRenderer : MonoBehaviour
	{
		/// <summary>The placeholder skeleton's data, raw JSON set by the view loader (shape: see Spine.SkeletonData).</summary>
		public string viewData;

		[System.NonSerialized] internal bool m_valid;
		[System.NonSerialized] protected Skeleton skeleton;

		/// <summary>Built on first use (so another component's Awake may use it before this one's Awake).</summary>
		public Skeleton Skeleton
		{
			get
			{
				Initialize(false);
				return skeleton;
			}
		}

		public virtual void Initialize(bool overwrite)
		{
			if (m_valid && !overwrite)
				return;
			skeleton = new Skeleton(SkeletonData.parse(viewData));
			m_valid = true;
		}

		public virtual void Awake()
		{
			Initialize(false);
		}
	}
}
