/*
 * Creation data for UIMessageWindow: message type, description, yes and no callbacks, and toast
 * close duration.
 */
using System;
using DG.Tweening;
using NLib;
using UnityEngine;

#region CreateData

public class UIMessageWindowCreateData : UIGameWindowCreateData
{
	public UIMessageWindow.eType messageType;
	public string desc;

	public System.Action yesCallback;
	public System.Action noCallback;

	public float closeToastDuration;
}

#endregion
