using NLib;
using UnityEngine;

/// <summary>
/// The fishing button is held: the hook is reeled back to the rod at userStatus.reelSpeed, or at
/// hangedReelSpeed with a fish on. Out of the water with a fish it is a catch (Success), without one
/// back to Idle; releasing the button lets the hook sink again.
/// </summary>
public class FishingStateMachineReeling : FishingStateMachineCase
{
    public FishingStateMachineReeling(FishingStateMachine stateMachine) : base(stateMachine) { }

    public override void begin(object[] args)
    {
        base.begin(args);

        Console.trace("FishingState : Reeling");

        player.crew.setAni(fishHook.hangedFish != null ? eCrewAni.Hook : eCrewAni.Reeling);
    }

    public override void update()
    {
        if (!fishingButton.isPointerDowned)
        {
            m_fishingMgr.setStateCase(FishingStateMachine.eCase.Sink);
            return;
        }

        var userStatus = NonMonoSingleton<User>.instance.userStatus;
        float speed = fishHook.hangedFish != null ? userStatus.hangedReelSpeed : userStatus.reelSpeed;
        Vector3 rodEnd = player.crew.rodEndRigidbody.position;
        Vector3 pos = Vector3.MoveTowards(fishHook.position, new Vector3(rodEnd.x, 0f, 0f), speed * Time.deltaTime);
        fishHook.transform.position = pos;
        uiPlayScene.uiWaterDepth.setDepth(-pos.y);

        if (0f <= pos.y)
        {
            if (fishHook.hangedFish != null)
                m_fishingMgr.setStateCase(FishingStateMachine.eCase.Success);
            else
                m_fishingMgr.setStateCase(FishingStateMachine.eCase.Idle);
        }
    }
}
