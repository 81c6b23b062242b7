/*
 * Holds one map's day-cycle data: the gradients and fog curve that DayController samples by time
 * of day, and the materials it recolors. Awake asserts that the four materials DayController
 * colors are assigned. Dispose destroys the whole game object.
 */
using System;
using NLib;
using Stores;
using UnityEngine;

/// <summary>
/// Day.
/// </summary>
public class Day : MonoBehaviour, IDisposable
{
	public Gradient graDirLight;
	[Space]
	public AnimationCurve curveFogEnd;
	[Space]
	public Gradient graAmbient;
	public Gradient graSkyTop;
	public Gradient graSkyBottom;
	public Gradient graFog;
	public Gradient graLightRay;
	public Gradient graWaterBackTop;
	public Gradient graWaterBackBottom;
	public Gradient graWaterFrontTop;
	public Gradient graWaterFrontBottom;
	public Gradient gra3dGroundObj;
	public Gradient gra3dWaterObj;
	[Space]
	public Material matSky;
	public Material matLightRay;
	public Material matWaterBack;
	public Material matWaterFront;
	public Material mat3dGroundObj;
	public Material mat3dWaterObj;

	//------------------------------------------
	// Methods
	//------------------------------------------
	private void Awake()
	{
		NLib.Console.assert(matSky != null);
		NLib.Console.assert(matLightRay != null);
		NLib.Console.assert(matWaterBack != null);
		NLib.Console.assert(matWaterFront != null);
	}

	public void Dispose()
	{
		Destroy(gameObject);
	}

	/// <summary>
	/// The bool overload destroys the object only when disposing is true. A false argument does
	/// nothing.
	/// </summary>
	protected void Dispose(bool disposing)
	{
		if (disposing)
		{
			Dispose();
		}
	}
}
