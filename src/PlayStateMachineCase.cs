using NLib;

/// <summary>
/// Base of the play scene's states; each case keeps the scene it drives.
/// </summary>
public class PlayStateMachineCase : StateMachineCase
{
    protected PlayScene m_playScene;

    public PlayStateMachineCase(StateMachine stateMachine, PlayScene playScene) : base(stateMachine)
    {
        m_playScene = playScene;
    }
}
