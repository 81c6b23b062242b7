using NLib;
using UnityEngine;

/// <summary>
/// The crew plays the cast; on its "casting" animation event the hook is thrown ahead of the boat,
/// farther with more gauge power, and lands on the water. A new bait goes on for each cast.
/// </summary>
public class FishingStateMachineCasting : FishingStateMachineCase
{
    /// <summary>The crew's cast animation (it fires the "casting" event).</summary>
    public const string c_aniCasting = "casting";
    /// <summary>Cast distance ahead of the rod end: c_minDistance at no power, plus c_powerDistance at full power.</summary>
    const float c_minDistance = 2f;
    const float c_powerDistance = 18f;
    const float c_flightTime = 0.5f;

    private float m_power;

    public FishingStateMachineCasting(FishingStateMachine stateMachine) : base(stateMachine) { }

    public override void begin(object[] args)
    {
        base.begin(args);

        m_power = (float)args[0];
        Console.trace("FishingState : Casting " + m_power);

        var user = NonMonoSingleton<User>.instance;
        user.userStatus.resetBaitHp();
        user.userInfo.fishingFailed = false;
        user.userInfo.fishingFailedByPower = false;

        fishingButton.setMode(UIPlayFishingButton.Mode.None);
        player.crew.setCastingCallback(onCasting);
        player.crew.setAni(c_aniCasting);
    }

    private void onCasting()
    {
        if (m_fishingMgr.curCase != this)
            return;

        Vector3 target = player.crew.rodEndRigidbody.position;
        target.x += c_minDistance + m_power * c_powerDistance;
        target.y = 0f;
        target.z = 0f;
        fishHook.throwTo(target, c_flightTime, () =>
        {
            if (m_fishingMgr.curCase == this)
                m_fishingMgr.setStateCase(FishingStateMachine.eCase.Sink);
        });
    }
}
