using NLib;

/// <summary>
/// A fish was reeled out of the water: the catch is counted (catch count, catalog, the map it opens,
/// the achievement) and the success window shows it; back to Idle once the window is closed.
/// </summary>
public class FishingStateMachineSuccess : FishingStateMachineCase
{
    const string c_successWindowPath = "UI/Window/UISuccessWindow/UISuccessWindow";

    public FishingStateMachineSuccess(FishingStateMachine stateMachine) : base(stateMachine) { }

    public override void begin(object[] args)
    {
        base.begin(args);

        int fishId = fishHook.hangedFish.tableId;
        Console.trace("FishingState : Success " + fishId);

        fishHook.attach();
        player.crew.setAni(eCrewAni.Idle);
        fishingButton.setMode(UIPlayFishingButton.Mode.None);
        uiPlayScene.uiWaterDepth.setActive(false);
        MonoSingleton<GameMsgManager>.instance.addMsg(new MsgSetCameraState(CameraController.eCamera.None, player.defaultCameraDummy));

        var user = NonMonoSingleton<User>.instance;
        user.userInfo.addCaughtFishCount();
        user.userInfo.fishingSuccessCount += 1;
        user.userCatalog.addFish(fishId);
        NonMonoSingleton<GameTableManager>.instance.getTable<MapTable>(eTable.Map).forEach<MapRow>((int id, MapRow row) =>
        {
            if (row.openConditionFishId == fishId && !user.userMap.isAcquired(id))
                user.userMap.acquire(id);
        });
        MonoSingleton<GameSocialManager>.instance.setAchievementCaughtFish(fishId);

        var createData = new UISuccessWindowCreateData();
        createData.tableId = fishId;
        MonoSingleton<GameUIManager>.instance.openSuccessWindow(createData);
    }

    public override void update()
    {
        if (!MonoSingleton<GameUIManager>.instance.isOpenedByPath(c_successWindowPath))
        {
            // A window closed without keeping the fish or using it as bait lets it go.
            if (fishHook.hangedFish != null)
                MonoSingleton<GameMsgManager>.instance.addMsg(new MsgRespawnHangedFish());
            m_fishingMgr.setStateCase(FishingStateMachine.eCase.Idle);
        }
    }
}
