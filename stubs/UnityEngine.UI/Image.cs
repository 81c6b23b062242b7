// Stand-in for UnityEngine.UI.Image (Unity UI).
namespace UnityEngine.UI
{
	public class Image : MaskableGraphic
	{
		[SerializeField] Sprite m_Sprite;
		[SerializeField] float m_FillAmount = 1f;

		public Sprite sprite
		{
			get { return m_Sprite; }
			set { m_Sprite = value; }
		}

		/// <summary>Clamped to 0..1 as Unity does.</summary>
		public float fillAmount
		{
			get { return m_FillAmount; }
			set { m_FillAmount = value < 0f ? 0f : value > 1f ? 1f : value; }
		}

		/// <summary>Sizes the rect to the sprite's pixel size (100 pixels per unit on both sides, as by default).</summary>
		public void SetNativeSize()
		{
			var rt = rectTransform;
			if (m_Sprite == null || rt == null)
				return;
			rt.sizeDelta = new Vector2(m_Sprite.rect.width, m_Sprite.rect.height);
			SetLayoutDirty();
		}
	}
}
