using NLib;

/// <summary>
/// The fishing button is held: the casting gauge fills. Releasing it reads the gauge's power and
/// casts with it.
/// </summary>
public class FishingStateMachineCharge : FishingStateMachineCase
{
    public FishingStateMachineCharge(FishingStateMachine stateMachine) : base(stateMachine) { }

    public override void begin(object[] args)
    {
        base.begin(args);

        Console.trace("FishingState : Charge");

        m_fishingMgr.isFishing = true;
        MonoSingleton<GameMsgManager>.instance.addMsg(new MsgUISetActiveByFishingPanel(false, true));
        uiPlayScene.uiPlayCastingPowerGauge.setAcitve(true);
    }

    public override void update()
    {
        if (!fishingButton.isPointerDowned)
        {
            var gauge = uiPlayScene.uiPlayCastingPowerGauge;
            float power = gauge.getCastingPowerAndStop();
            gauge.setAcitve(false);

            m_fishingMgr.setStateCase(FishingStateMachine.eCase.Casting, power);
        }
    }
}
