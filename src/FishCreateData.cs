/*
 * A plain data bundle holding a target hook, a creation type and a slot fish UID.
 */
using UnityEngine;

public class FishCreateData
{
	public FishHook			target			= null;
	public Fish.eCreateType 	createType;
	public int				slotFishUID		= 0;

}
