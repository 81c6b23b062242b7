/*
 * Window whose initialization only runs the base game window setup.
 */
using NLib;
using UnityEngine;

public class UIObserveSummonWindow : UIGameWindow
{
	public override void initialize( UIWindowCreateData createData )
	{
		base.initialize( createData )											;
	}
}
