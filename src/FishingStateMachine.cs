using NLib;
using UnityEngine;

/// <summary>
/// The fishing flow of the play scene (playScene.fishingMgr): moving the boat, charging and casting,
/// the hook sinking and being reeled in, then the catch (Success) or the lost bait (Fail). It owns
/// the player and the port area trigger.
/// </summary>
public class FishingStateMachine : StateMachine
{
    public enum eCase
    {
        None,
        Idle,
        Fail,
        Move,
        Charge,
        Casting,
        Sink,
        Reeling,
        Success,
    }

    private PlayScene m_playScene;
    private Player m_player;
    private PortAreaTrigger m_portAreaTrigger;
    private bool m_isFishing;

    public Player player { get { return m_player; } }
    public PortAreaTrigger portAreaTrigger { get { return m_portAreaTrigger; } }
    public UIPlayScene uiPlayScene { get { return m_playScene.getUI<UIPlayScene>(); } }

    /// <summary>
    /// True from the charge until the fishing panel is shown again in Idle.
    /// </summary>
    public bool isFishing { get { return m_isFishing; } set { m_isFishing = value; } }

    public FishingStateMachine(PlayScene playScene, Player player, PortAreaTrigger portAreaTrigger)
    {
        m_playScene = playScene;
        m_player = player;
        m_portAreaTrigger = portAreaTrigger;

        addCase((int)eCase.Idle, new FishingStateMachineIdle(this));
        addCase((int)eCase.Move, new FishingStateMachineMove(this));
        addCase((int)eCase.Charge, new FishingStateMachineCharge(this));
        addCase((int)eCase.Casting, new FishingStateMachineCasting(this));
        addCase((int)eCase.Sink, new FishingStateMachineSink(this));
        addCase((int)eCase.Reeling, new FishingStateMachineReeling(this));
        addCase((int)eCase.Success, new FishingStateMachineSuccess(this));
        addCase((int)eCase.Fail, new FishingStateMachineFail(this));
    }

    public void setStateCase(eCase state, params object[] args)
    {
        setCase((int)state, args);
    }

    /// <summary>
    /// None until a state is set.
    /// </summary>
    public eCase getCurStateCase()
    {
        return curType < 0 ? eCase.None : (eCase)curType;
    }

    /// <summary>
    /// Sent after the move tutorial (MsgRefreshMoveEndAreaTrigger) and on each return to Idle: the
    /// move end follows the equipped boat's range.
    /// </summary>
    public void refreshMoveEndAreaTrigger()
    {
        m_player.refreshMoveEndPosX();
    }
}
