using NLib;
using UnityEngine;

/// <summary>
/// A fish ate the bait (Fish sends this state). The hook is reeled back; then a fish too strong for
/// the rod opens the upgrade window (its close goes on to the failed window), otherwise a lost
/// bait opens the failed window and the hook's effects go with the bait. The flags are reset and
/// the state returns to Idle.
/// </summary>
public class FishingStateMachineFail : FishingStateMachineCase
{
    const float c_returnSpeed = 30f;

    public FishingStateMachineFail(FishingStateMachine stateMachine) : base(stateMachine) { }

    public override void begin(object[] args)
    {
        base.begin(args);

        Console.trace("FishingState : Fail");

        fishingButton.setMode(UIPlayFishingButton.Mode.None);
        player.crew.setAni(eCrewAni.Reeling);
    }

    public override void update()
    {
        Vector3 rodEnd = player.crew.rodEndRigidbody.position;
        Vector3 pos = Vector3.MoveTowards(fishHook.position, new Vector3(rodEnd.x, 0f, 0f), c_returnSpeed * Time.deltaTime);
        fishHook.transform.position = pos;
        uiPlayScene.uiWaterDepth.setDepth(-pos.y);
        if (pos.y < 0f)
            return;

        var user = NonMonoSingleton<User>.instance;
        var uiMgr = MonoSingleton<GameUIManager>.instance;
        if (user.userInfo.fishingFailedByPower)
        {
            // The upgrade window's close clears fishingFailed and opens the failed window.
            user.userInfo.fishingFailedByPower = false;
            uiMgr.openUpgradeWindow(new UIGameWindowCreateData());
        }
        else
        {
            if (user.userStatus.eBaitSize != eSizeType.None)
                uiMgr.openFailedWindow(new UIGameWindowCreateData());
            user.userInfo.fishingFailed = false;
            MonoSingleton<GameMsgManager>.instance.addMsg(new MsgResetHookEffect());
        }

        m_fishingMgr.setStateCase(FishingStateMachine.eCase.Idle);
    }
}
