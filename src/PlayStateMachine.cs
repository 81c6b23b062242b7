using NLib;

/// <summary>
/// The play scene's flow: intro on a first run, idle fishing, and leaving for another scene.
/// </summary>
public class PlayStateMachine : StateMachine
{
    public enum eCase
    {
        None,
        Intro,
        Idle,
        MoveScene,
    }

    public PlayStateMachine(PlayScene playScene)
    {
        addCase((int)eCase.Intro, new PlayStateMachineIntro(this, playScene));
        addCase((int)eCase.Idle, new PlayStateMachineIdle(this, playScene));
        addCase((int)eCase.MoveScene, new PlayStateMachineMoveScene(this, playScene));
    }
}
