/*
 * Entering the scene-move play state only runs the base begin step and logs a trace.
 */
using NLib;

public class PlayStateMachineMoveScene : PlayStateMachineCase
{
    public PlayStateMachineMoveScene(StateMachine stateMachine, PlayScene playScene) : base(stateMachine, playScene) { }

	public override void begin(object[] args)
	{
		base.begin(args);

		Console.trace("PlayState : MoveScene");
	}
}
