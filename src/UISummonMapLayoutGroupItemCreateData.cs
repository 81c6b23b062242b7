/*
 * Create data for a layout group item that adds a map table id.
 */
using NLib;
using UnityEngine;

public class UISummonMapLayoutGroupItemCreateData : UILayoutGroupItemCreateData
{
	public int											mapTableId												;
}
