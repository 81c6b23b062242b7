using NLib;
using UnityEngine;

/// <summary>
/// The hook sinks to the line's length (userStatus.length) while the fishing button is up, with
/// the water depth shown and the camera on the hook; a hooked fish holds it where it is. Holding
/// the button reels in.
/// </summary>
public class FishingStateMachineSink : FishingStateMachineCase
{
    /// <summary>Metres a second.</summary>
    public const float c_sinkSpeed = 10f;

    public FishingStateMachineSink(FishingStateMachine stateMachine) : base(stateMachine) { }

    public override void begin(object[] args)
    {
        base.begin(args);

        Console.trace("FishingState : Sink");

        fishingButton.setMode(UIPlayFishingButton.Mode.Reeling);
        player.crew.setAni(eCrewAni.Idle);
        uiPlayScene.uiWaterDepth.setActive(true);
        MonoSingleton<GameMsgManager>.instance.addMsg(new MsgSetCameraState(CameraController.eCamera.None, fishHook.transform));
    }

    public override void update()
    {
        if (fishingButton.isPointerDowned)
        {
            m_fishingMgr.setStateCase(FishingStateMachine.eCase.Reeling);
            return;
        }

        if (fishHook.hangedFish == null)
        {
            Vector3 pos = fishHook.position;
            pos.y = Mathf.Max(pos.y - c_sinkSpeed * Time.deltaTime, -NonMonoSingleton<User>.instance.userStatus.length);
            fishHook.transform.position = pos;
        }
        uiPlayScene.uiWaterDepth.setDepth(-fishHook.position.y);
    }
}
