/*
 * Fills a yes/no image message window's creation data from its arguments and has the game UI
 * manager singleton open it.
 */
using UnityEngine;
using Newtonsoft.Json;
using System;
using NLib;

public class MsgYesNoImageMessageWindow : Msg
{
	/// <summary>
	/// Only passes priority and delay to the base, and opens no window.
	/// </summary>
	public MsgYesNoImageMessageWindow(int _priority, float _delay) : base(_priority, _delay)
    {

    }

	public MsgYesNoImageMessageWindow(string spriteName, string desc, Action yesCallback,
		Action noCallback, Action closeCallback, bool userBlur = false, bool lastWindowDeactive = false, int _priority = 0, float _delay = 0)
		: base(_priority, _delay)
    {
		UIImageMessageWindowCreateData createData = new UIImageMessageWindowCreateData();
		createData.lastWindowDeactive = lastWindowDeactive;
		createData.messageType = UIMessageWindow.eType.YesNo;
		createData.yesCallback = yesCallback;
		createData.noCallback = noCallback;
		createData.closeCallback = closeCallback;
		createData.desc = desc;
		createData.useBlur = userBlur;
		createData.spriteName = spriteName;
		// Runs before the constructor returns, so this overload shows the window as soon as the
		// message is created.
		MonoSingleton<GameUIManager>.instance.openImageMessageWindow(createData);
	}
}
