/*
 * When the play state turns idle, the player's saved horizontal position is restored if the
 * previous scene was the aquarium, and the camera is reset. Then messages are queued to show the
 * main panel and area title, the fishing-start tutorial is run, and the fishing manager is
 * switched to its idle case.
 */
using UnityEngine;
using NLib;

public class PlayStateMachineIdle : PlayStateMachineCase
{
    public PlayStateMachineIdle(StateMachine stateMachine, PlayScene playScene) : base(stateMachine, playScene) { }

	public override void begin(object[] args)
	{
		base.begin(args);

		Console.trace("PlayState : Idle");

        if(MonoSingleton<GameSceneManager>.instance.prevSceneName == eScene.Aquarium)
        {
            // 낚시로 돌아오기 전에 훅을 꺼야 한다.
            m_playScene.fishingMgr.player.fishHook.setActiveHookTrail(false);
            // The position is a struct copy, so only x is replaced from the saved user info and
            // the whole value is written back; y and z keep their current values.
            var playerPos                                                           = m_playScene.fishingMgr.player.transform.position;
            playerPos.x                                                             = NonMonoSingleton<User>.instance.userInfo.curPlayerPosX;
            m_playScene.fishingMgr.player.transform.position                        = playerPos;
            m_playScene.fishingMgr.player.fishHook.setActiveHookTrail(true);

            // 카메라 세팅.
            MonoSingleton<GameMsgManager>.instance.addMsg( new MsgSetCameraState(CameraController.eCamera.None, m_playScene.fishingMgr.player.defaultCameraDummy) );
        }
        // scene을 로드하고, UI를 보이도록 함.
        // 시간 오류로 지나가는 msg 처리가 다 끝나는 시점에 보여줘야 한다.
        MonoSingleton<GameMsgManager>.instance.addMsg( new MsgUISetActiveMainPanel(true, true) );

        MonoSingleton<GameMsgManager>.instance.addMsg( new MsgUIShowAreaTitleByPortAreaTrigger() );

        NonMonoSingleton<TutorialManager>.instance.runTutorial( (int)eTutorial.Fishing_Start );

        // The fishing manager's idle case is set last, after the UI messages and the tutorial
        // call.
        m_playScene.fishingMgr.setStateCase( FishingStateMachine.eCase.Idle );
	}
}
