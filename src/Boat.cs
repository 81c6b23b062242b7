/*
 * Hosts a swappable boat model loaded from the Boat table, plus two splash particle systems whose
 * placement and mirroring follow that model. initialize builds the model first, because
 * flipParticle reads the model's dummy transforms and needs a model to exist. It then faces the
 * splash forward and stops emission. m_isParticleFlip is the shared state: flipParticle records it
 * and setBoat reapplies it after each model swap, while bounds passes the box collider's
 * world-space bounds through.
 */
using UnityEngine;

public class Boat : MonoBehaviour
{
	private BoatModel			m_boatModel		= null;

	[SerializeField]
	private ParticleSystem		m_splashParticle = null;
	[SerializeField]
	private ParticleSystem		m_splash2Particle = null;

	[SerializeField]
	private BoxCollider			m_boxcollider = null;
	
	/// <summary>
	/// Holds the last value given to flipParticle; it stays false until the first call.
	/// </summary>
	private bool				m_isParticleFlip = false;
	public bool					isParticleFlip { get{ return m_isParticleFlip; } }

	public Bounds				bounds { get{ return m_boxcollider.bounds; } }

    void Awake()
	{
		NLib.Console.assert(m_splashParticle != null);
		NLib.Console.assert(m_splash2Particle != null);
		NLib.Console.assert(m_boxcollider != null);
	}

	public void initialize(int tableId)
	{
		setBoat(tableId);
		flipParticle(false);
		setActiveEmmision(false);
	}

	public void setBoat(int tableId)
	{
		NLib.Console.assert(0 < tableId);
		// The old model is destroyed before the replacement is created, so repeated calls do not
		// pile up models under this boat.
		if(m_boatModel != null)
		{
			m_boatModel.Dispose();
			instantiateBoat(tableId);
		}
		else
		{
			instantiateBoat(tableId);
		}
		// A new model keeps the splash on the side the boat faces.
		flipParticle(m_isParticleFlip);
	}

	private void instantiateBoat(int tableId)
	{
		// The table row for tableId supplies the resource id, and the model is instantiated as a
		// child of this boat's transform.
		BoatRow row = NLib.NonMonoSingleton<GameTableManager>.instance.getRow<BoatRow>(eTable.Boat, tableId);
		m_boatModel = NLib.MonoSingleton<ResourceManager>.instance.instantiate<BoatModel>(row.resId, this.transform);
		m_splashParticle.transform.position = m_boatModel.m_particleEndDummy.position;
		m_splashParticle.transform.position = m_boatModel.m_particleFrontDummy.position;
	}

	/// <summary>
	/// Turning emission on sets rate-over-time to 100 for the first system and 200 for the second.
	/// Turning it off sets both to 0, which stops new particles while those already emitted live
	/// out their lifetime.
	/// </summary>
	public void setActiveEmmision(bool active)
	{
		if(active)
		{
			var e = m_splashParticle.emission;
			e.rateOverTime = 100;
			
			var e2 = m_splash2Particle.emission;
			e2.rateOverTime = 200;
		}
		else
		{
			var e = m_splashParticle.emission;
			e.rateOverTime = 0;
			
			var e2 = m_splash2Particle.emission;
			e2.rateOverTime = 0;
		}
	}

	public void flipParticle(bool flip)
	{
		// The flag is recorded before the model is read, so setBoat can reapply it to the next
		// model.
		m_isParticleFlip = flip;
		
		if(flip)
		{
			// A -1 X scale mirrors both systems horizontally. Only the first system is also moved:
			// to the model's end dummy when flipped, and to its front dummy otherwise.
			var localScale = new Vector3(-1f, 1f, 1f);
			m_splashParticle.transform.localScale = localScale;
			m_splash2Particle.transform.localScale = localScale;
			m_splashParticle.transform.position = m_boatModel.m_particleEndDummy.position;
		}
		else
		{
			var localScale = new Vector3(1f, 1f, 1f);
			m_splashParticle.transform.localScale = localScale;
			m_splash2Particle.transform.localScale = localScale;
			m_splashParticle.transform.position = m_boatModel.m_particleFrontDummy.position;
		}
	}
}
