using NLib;

/// <summary>
/// Play state entered after the first-run cartoon (UICartoon.onSkip). The intro itself (the title,
/// then Idle) belongs to the play flow that a later issue fills in; for now it only logs, as
/// MoveScene does.
/// </summary>
public class PlayStateMachineIntro : PlayStateMachineCase
{
    public PlayStateMachineIntro(StateMachine stateMachine, PlayScene playScene) : base(stateMachine, playScene) { }

	public override void begin(object[] args)
	{
		base.begin(args);

		Console.trace("PlayState : Intro");
	}
}
