using NLib;

/// <summary>
/// Play state entered after the first-run cartoon (UICartoon.onSkip): the title shows, hides itself
/// when its animation ends (UITitle.onAnimationEndEvent), and then play goes on to Idle.
/// </summary>
public class PlayStateMachineIntro : PlayStateMachineCase
{
    public PlayStateMachineIntro(StateMachine stateMachine, PlayScene playScene) : base(stateMachine, playScene) { }

	public override void begin(object[] args)
	{
		base.begin(args);

		Console.trace("PlayState : Intro");

		m_playScene.getUI<UIPlayScene>().uiTitle.gameObject.SetActive(true);
	}

	public override void update()
	{
		if (m_playScene.getUI<UIPlayScene>().uiTitle.gameObject.activeSelf == false)
		{
			m_playScene.setStateCase(PlayStateMachine.eCase.Idle);
		}
	}
}
