// Stand-in for UnityEngine.UI.Text (Unity UI).
namespace UnityEngine.UI
{
	public class Text : MaskableGraphic
	{
		[SerializeField] protected string m_Text = string.Empty;
		[SerializeField] Font m_Font;
		[SerializeField] int m_FontSize = 14;

		public virtual string text
		{
			get { return m_Text; }
			set
			{
				value = value ?? string.Empty;
				if (m_Text == value)
					return;
				m_Text = value;
				SetLayoutDirty();
			}
		}

		public Font font
		{
			get { return m_Font; }
			set
			{
				if (m_Font == value)
					return;
				m_Font = value;
				SetLayoutDirty();
			}
		}

		/// <summary>
		/// An estimate with no font metrics: the longest line, half the font size for each narrow
		/// character and the full size for each wide (CJK) one.
		/// </summary>
		public virtual float preferredWidth
		{
			get
			{
				float widest = 0f;
				foreach (var line in m_Text.Split('\n'))
				{
					float width = 0f;
					foreach (var c in line)
						width += c >= 0x1100 ? m_FontSize : m_FontSize * 0.5f;
					if (width > widest)
						widest = width;
				}
				return widest;
			}
		}
	}
}
