/*
 * A boat model prefab that exposes the front and end anchor transforms used to place splash
 * effects, and destroys its own GameObject on Dispose.
 */
using UnityEngine;

public class BoatModel : MonoBehaviour, System.IDisposable
{
	public Transform		m_particleFrontDummy	= null;
	public Transform		m_particleEndDummy		= null;

    void Awake()
	{
		NLib.Console.assert(m_particleFrontDummy != null);
		NLib.Console.assert(m_particleEndDummy != null);
	}

	public void Dispose()
	{
		Destroy(gameObject);
	}
}
