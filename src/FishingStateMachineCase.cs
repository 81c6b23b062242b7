using NLib;

/// <summary>
/// Base of the fishing states; each case keeps the machine, which holds the player and the scene.
/// </summary>
public class FishingStateMachineCase : StateMachineCase
{
    protected FishingStateMachine m_fishingMgr;

    public FishingStateMachineCase(FishingStateMachine stateMachine) : base(stateMachine)
    {
        m_fishingMgr = stateMachine;
    }

    protected Player player { get { return m_fishingMgr.player; } }
    protected FishHook fishHook { get { return m_fishingMgr.player.fishHook; } }
    protected UIPlayScene uiPlayScene { get { return m_fishingMgr.uiPlayScene; } }
    protected UIPlayFishingButton fishingButton { get { return m_fishingMgr.uiPlayScene.uiPlayBottom.uiPlayFishingButton; } }
}
