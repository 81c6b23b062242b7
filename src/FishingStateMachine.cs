using NLib;

/// <summary>
/// The fishing flow of the play scene (playScene.fishingMgr): it owns the player and the port area
/// trigger. Only the states the code names exist yet; their cases (moving, casting, reeling,
/// success, fail) come with the fishing issue.
/// </summary>
public class FishingStateMachine : StateMachine
{
    public enum eCase
    {
        None,
        Idle,
        Fail,
    }

    private Player m_player;
    private PortAreaTrigger m_portAreaTrigger;

    public Player player { get { return m_player; } }
    public PortAreaTrigger portAreaTrigger { get { return m_portAreaTrigger; } }

    public FishingStateMachine(Player player, PortAreaTrigger portAreaTrigger)
    {
        m_player = player;
        m_portAreaTrigger = portAreaTrigger;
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
    /// Sent after the move tutorial (MsgRefreshMoveEndAreaTrigger). The move-end trigger belongs to
    /// the boat movement of the fishing issue; there is none to refresh yet.
    /// </summary>
    public void refreshMoveEndAreaTrigger()
    {
    }
}
