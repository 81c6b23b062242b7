/*
 * Owns one crew model instantiated from the Crew table and forwards animation calls and the
 * casting callback to it.
 */
using UnityEngine;
using Spine.Unity;
using Spine;
using System;
using Event = Spine.Event;

public class Crew : MonoBehaviour
{
	private CrewModel		m_crewModel		= null;
	/// <summary>
	/// Both properties tolerate a missing model: the getter returns null and the setter drops the
	/// value. setAni, animationName and setCastingCallback, by contrast, need a model to exist.
	/// </summary>
	public Rigidbody		rodEndRigidbody { get{ return m_crewModel != null ? m_crewModel.rodEndRigidbody : null; } }
	public Action			castingCallback { set{ if(m_crewModel != null) m_crewModel.castingCallback = value; } }

	public void initialize(int tableId)
	{
		setCrew(tableId);
	}

	public void setCrew(int tableId)
	{
		NLib.Console.assert(0 < tableId);
		// The previous model is disposed before its replacement is created, so only the newest one
		// stays referenced.
		if(m_crewModel != null)
		{
			m_crewModel.Dispose();
			instantiateCrew(tableId);
		}
		else
		{
			instantiateCrew(tableId);
		}
	}
	
	private void instantiateCrew(int tableId)
	{
		CrewRow row = NLib.NonMonoSingleton<GameTableManager>.instance.getRow<CrewRow>(eTable.Crew, tableId);
		// Calling initialize on the new model hooks its Spine events and starts the Idle
		// animation.
		m_crewModel = NLib.MonoSingleton<ResourceManager>.instance.instantiate<CrewModel>(row.resId, this.transform);
		m_crewModel.initialize();
	}

	public void setAni(string name)
	{
		m_crewModel.setAni(name);
	}

	public string animationName()
	{
		return m_crewModel.animationName();
	}

	public void setCastingCallback(System.Action callback)
	{
		m_crewModel.castingCallback = callback;
	}
}
