// Stand-in for UnityEngine.CanvasGroup (Unity engine): alpha and the interaction flags are kept.
namespace UnityEngine
{
	public class CanvasGroup : Behaviour
	{
		float m_alpha = 1f;

		public float alpha { get => m_alpha; set => m_alpha = Mathf.Clamp01(value); }
		public bool interactable { get; set; } = true;
		public bool ignoreParentGroups { get; set; }
	}
}
