/*
 * Drives a Spine skeleton for a crew member and relays its casting animation event to a callback
 * set by the owner.
 */
using UnityEngine;
using Spine.Unity;
using Spine;

public class CrewModel : MonoBehaviour, System.IDisposable
{
	[SerializeField]
	private Rigidbody		m_rodEndRigidbody	= null;
	public	Rigidbody		rodEndRigidbody { get{ return m_rodEndRigidbody; } }

	[SerializeField]
	private SkeletonAnimation	m_spine;
	private System.Action	m_castingCallback	= null;
	public System.Action	castingCallback	{ set{ m_castingCallback = value; } }

    void Awake()
	{
		NLib.Console.assert(m_rodEndRigidbody != null);
		NLib.Console.assert(m_spine != null);
	}
	
	public void initialize()
	{
		// The handler is subscribed here rather than in Awake, so Spine events only reach it once
		// initialize has run.
		m_spine.state.Event += spineEventHandler;
		setAni(eCrewAni.Idle);
	}

	public string animationName()
	{
		return m_spine.AnimationName;
	}

	public void setAni(string name)
	{
		// Idle and Reeling loop. Hook plays once and then queues a looping Idle with zero delay,
		// so the crew goes back to idle when it ends. Any other name plays once on track 0.
		if (name == eCrewAni.Idle || name == eCrewAni.Reeling)
		{
			m_spine.state.SetAnimation(0, name, true);
		}
		else if (name == eCrewAni.Hook)
		{
			m_spine.state.SetAnimation(0, name, false);
			m_spine.state.AddAnimation(0, eCrewAni.Idle, true, 0f);
		}
		else
		{
			m_spine.state.SetAnimation(0, name, false);
		}
	}

	private void spineEventHandler(TrackEntry entry, Spine.Event ev)
	{
		// Only the event named casting is acted on; every other Spine event is ignored.
		if(ev.Data.Name == "casting")
		{
			m_castingCallback();
		}
	}

	public void Dispose()
	{
		Destroy(gameObject);
	}
}
