/*
 * Places two optional RectTransforms beside a Text's content each time the Text's layout is
 * dirtied. The left one goes to the text's anchored x minus half its preferred width minus the
 * spacing, and the right one to x plus that offset. Each keeps its own y. Because of
 * ExecuteInEditMode, this also runs in the editor.
 */
using NLib;
using UnityEngine;
using UnityEngine.UI;

[ExecuteInEditMode()]
public class UITextSideAttacher : MonoBehaviour
{
	Text m_text = null;
	float m_prevPreferrdWidth = 0.0f;

	[SerializeField] RectTransform m_left = null;
	[SerializeField] RectTransform m_right = null;

	[SerializeField] float m_spacing = 0.0f;

	private void Awake() {
		m_text = GetComponent<Text>();
		Console.assert(m_text != null);
		if(m_text != null) {
			m_text.RegisterDirtyLayoutCallback(run);
		}
	}

	private void run() {
		if(m_text == null) {
			return;
		}

		float l_preferredWidth = m_text.preferredWidth;
		// An unchanged width skips repositioning, so repeated dirty callbacks cost nothing.
		if(l_preferredWidth == m_prevPreferrdWidth) {
			return;
		}

		// For example, width 100 and spacing 10 put left at x-60 and right at x+60.
		float l_offset = (l_preferredWidth * 0.5f) + m_spacing;
		Vector2 l_anchor = Vector2.zero;
		// Both vectors start from the text's anchored position.
		Vector2 l_position = l_anchor = m_text.rectTransform.anchoredPosition;

		if(m_left != null) {
			l_position.x -= l_offset;
			l_position.y = m_left.anchoredPosition.y;
			m_left.anchoredPosition = l_position;
		}

		if(m_right != null) {
			l_anchor.x += l_offset;
			l_anchor.y = m_right.anchoredPosition.y;
			m_right.anchoredPosition = l_anchor;
		}

		m_prevPreferrdWidth = l_preferredWidth;
	}
}
