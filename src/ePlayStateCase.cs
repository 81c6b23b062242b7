/// <summary>
/// Play state values compared with PlayScene.getCurStateCase(): None is the state before any case is set.
/// </summary>
public class ePlayStateCase
{
    public const PlayStateMachine.eCase None = PlayStateMachine.eCase.None;
}
