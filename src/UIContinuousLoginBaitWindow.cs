/*
 * Closing this window refills the play screen's login gauge, but only when the continuous login
 * bait day count is zero and the play scene is current.
 */
using NLib;
using System;
using UnityEngine;

public class UIContinuousLoginBaitWindow : UIGameWindow {
	public override void initialize(UIWindowCreateData createData) {
		base.initialize(createData);
	}

	/// <summary>
	/// One static delegate is shared by every instance and handed to the base close.
	/// </summary>
	static Action s_onClose = () => {
		PlayScene l_playScene;
		if(User.instance.userContinuousLoginBait.day == 0 && MonoSingleton<GameSceneManager>.instance.tryGetCurrentScene(eScene.Play, out l_playScene)) {
			UIPlayScene l_uiPlayScene = l_playScene.getUI<UIPlayScene>();
			l_uiPlayScene.uiPlayTop.uiPlayInfo.fillLoginGauge(null);
		}
	};

	public override void onClose() {
		base.onClose(s_onClose);
	}
}
