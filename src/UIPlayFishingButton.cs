/*
 * Fishing action button with separate casting and reeling buttons, switched by setMode. initialize
 * starts in Casting mode; both initialize and setActive keep the whole object hidden until
 * tutorial 5 is completed, so setActive's argument only counts after that.
 */
using DG.Tweening;
using NLib;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class UIPlayFishingButton : UITouchPanel
{
	/// <summary>
	/// Mode picks which of the two buttons is shown; None hides both.
	/// </summary>
	public enum Mode
	{
		None,
		Casting,
        Reeling,
    }

	[SerializeField] UnityEngine.UI.Button m_btnCasting = null;
	[SerializeField] UnityEngine.UI.Button m_btnReeling = null;
	[SerializeField] ParticleSystem m_objEffect = null;

	private void Awake()
	{
		Console.assert(m_btnCasting != null);
		Console.assert(m_btnReeling != null);
		Console.assert(m_objEffect != null);
	}

	public override void initialize()
	{
		base.initialize();

		setMode(Mode.Casting);

		if (User.instance.userTutorial.isCompleted(5) == false)
		{
			gameObject.SetActive(false);
		}
		else
		{
			gameObject.SetActive(true);
		}
	}

	public void setActive(bool active)
	{
		if (User.instance.userTutorial.isCompleted(5) == false)
		{
			gameObject.SetActive(false);
		}
		else
		{
			gameObject.SetActive(active);
		}
	}

	/// <summary>
	/// Turns only the effect's GameObject on or off; it does not call Play or Stop on the particle
	/// system.
	/// </summary>
	public void setActiveEffect(bool active)
	{
		m_objEffect.gameObject.SetActive(active);
	}

	public void setMode(Mode mode)
	{
		switch(mode)
		{
			case Mode.None:
				m_btnCasting.gameObject.SetActive(false);
				m_btnReeling.gameObject.SetActive(false);
				break;
			case Mode.Casting:
				m_btnCasting.gameObject.SetActive(true);
				m_btnReeling.gameObject.SetActive(false);
				break;
			case Mode.Reeling:
				m_btnCasting.gameObject.SetActive(false);
				m_btnReeling.gameObject.SetActive(true);
				break;
		}
	}
}
