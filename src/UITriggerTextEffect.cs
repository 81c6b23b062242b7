/*
 * Pooled floating text that rises while fading in and back out, then disposes itself through its
 * pool base class once the fade finishes.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class UITriggerTextEffect : GameBasePool
{
	public enum Type
	{
		Fishing,
		Damage
	}

	[SerializeField]
	private Text			m_text			= null;
	private RectTransform   m_rectText;
	private Vector2     m_defaultPos;
	
    void Awake()
	{
		NLib.Console.assert (m_text != null);
        m_rectText = m_text.GetComponent<RectTransform>();
        m_defaultPos =m_rectText.anchoredPosition;
    }
	
	public void initialize(Type type, string text)
	{
		// Making it the first sibling draws it behind its siblings under the same parent.
		transform.SetAsFirstSibling();
        // The position is reset because a reused instance otherwise keeps where its last rise
        // ended.
        m_rectText.anchoredPosition = m_defaultPos;
        if ( type == Type.Fishing)
		{
		    m_text.color = new Color(1f, 1f, 1f, 0f);
		    m_text.setText(text);
		    m_rectText.DOLocalMoveY(50f, 2f).SetEase(Ease.OutQuad).SetUpdate(true);
		    // Killing earlier tweens on the text stops a previous run's fade, so its OnComplete
		    // cannot dispose this reuse.
		    m_text.DOKill();
		    // Two yoyo loops take alpha from 0 to 1 and back, 1 s each, for 2 s in all, matching
		    // the 2 s rise to local Y 50. SetUpdate(true) keeps the tween running while
		    // Time.timeScale is 0.
		    m_text.DOColor(new Color(1f, 1f, 1f, 1f), 1f).SetLoops(2, LoopType.Yoyo).SetUpdate(true).OnComplete(() => {
			    base.Dispose();
		    });
        }
		else
		{
			m_text.color = new Color(1f, 1f, 1f, 0f);
			m_text.setText(text);
			// Damage text uses half the timing: a 1 s rise to local Y 30, with 0.5 s fade legs.
			m_rectText.DOLocalMoveY(30f, 1f).SetEase(Ease.OutQuad).SetUpdate(true);
			m_text.DOKill();
			m_text.DOColor(new Color(1f, 1f, 1f, 1f), 0.5f).SetLoops(2, LoopType.Yoyo).SetUpdate(true).OnComplete(() => {
				base.Dispose();
			});
        }

    }
}
