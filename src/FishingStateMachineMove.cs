using NLib;
using UnityEngine;

/// <summary>
/// Moving the boat while the move panel is held: the touch's side of the screen gives the
/// direction. The fishing UI is hidden while moving; the boat slows down after the release and
/// the state ends when it stands still.
/// </summary>
public class FishingStateMachineMove : FishingStateMachineCase
{
    public FishingStateMachineMove(FishingStateMachine stateMachine) : base(stateMachine) { }

    public override void begin(object[] args)
    {
        base.begin(args);

        Console.trace("FishingState : Move");

        MonoSingleton<GameMsgManager>.instance.addMsg(new MsgUISetActiveByMovePanel(false, true));
        player.boat.setActiveEmmision(true);
    }

    public override void update()
    {
        var touchPanel = uiPlayScene.uiMoveTouchPanel;
        bool pressed = touchPanel.isPointerDowned;
        int direction = Input.mousePosition.x < Screen.width * 0.5f ? -1 : 1;

        if (player.move(pressed, direction, Time.deltaTime))
        {
            MonoSingleton<GameMsgManager>.instance.addMsg(new MsgUIPopDontMoveTriggerTextEffect());
        }

        if (!pressed && player.acceleration <= 0f)
        {
            m_fishingMgr.setStateCase(FishingStateMachine.eCase.Idle);
        }
    }

    public override void end()
    {
        player.boat.setActiveEmmision(false);
        MonoSingleton<GameMsgManager>.instance.addMsg(new MsgUISetActiveByMovePanel(true, true));
        uiPlayScene.uiMoveGuide.refresh();
    }
}
