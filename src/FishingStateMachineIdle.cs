using NLib;

/// <summary>
/// Waiting on the boat: the hook hangs from the rod, the camera follows the boat. Holding the move
/// panel moves the boat; pressing the fishing button starts the charge.
/// </summary>
public class FishingStateMachineIdle : FishingStateMachineCase
{
    public FishingStateMachineIdle(FishingStateMachine stateMachine) : base(stateMachine) { }

    public override void begin(object[] args)
    {
        base.begin(args);

        Console.trace("FishingState : Idle");

        fishHook.attach();
        player.crew.setAni(eCrewAni.Idle);
        fishingButton.setMode(UIPlayFishingButton.Mode.Casting);
        uiPlayScene.uiWaterDepth.setActive(false);
        MonoSingleton<GameMsgManager>.instance.addMsg(new MsgSetCameraState(CameraController.eCamera.None, player.defaultCameraDummy));
        m_fishingMgr.refreshMoveEndAreaTrigger();

        if (m_fishingMgr.isFishing)
        {
            m_fishingMgr.isFishing = false;
            MonoSingleton<GameMsgManager>.instance.addMsg(new MsgUISetActiveByFishingPanel(true, true));
        }
    }

    public override void update()
    {
        if (uiPlayScene.uiMoveTouchPanel.isPointerDowned)
        {
            m_fishingMgr.setStateCase(FishingStateMachine.eCase.Move);
        }
        // A fresh press only: a button still held from reeling in does not start a new cast.
        else if (fishingButton.isPointerDown && fishingButton.gameObject.activeInHierarchy)
        {
            m_fishingMgr.setStateCase(FishingStateMachine.eCase.Charge);
        }
    }
}
