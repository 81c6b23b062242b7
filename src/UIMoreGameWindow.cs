/*
 * Hosts a landscape controller: initialize asks it for app data and routes every log callback it
 * raises to Firebase Analytics as one event.
 */
using NLib;
using UnityEngine;
using System;
using CrossApp.UGUI;
using CrossApp;

public class UIMoreGameWindow : UIGameWindow
{
	[SerializeField]
	UILandScapeController m_uiLandScapeController = null;

	private void Awake()
	{
		NLib.Console.assert(m_uiLandScapeController != null);
	}

	public override void initialize(UIWindowCreateData createData)
	{
		base.initialize(createData);
		m_uiLandScapeController.RequestAppData();
		m_uiLandScapeController.onLog = (Log type, string desc) =>
		{
			// The event name is the enum name, an underscore, then desc, e.g. ClickMI and "x" give
			// "ClickMI_x".
			FirebaseAnalytics.logEvent(type.ToString() + "_" + desc);
		};
	}
}
