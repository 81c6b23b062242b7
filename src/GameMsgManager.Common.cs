/*
 * Messages for the fishing play scene that act as soon as they are constructed, while the
 * (priority, delay) constructor only forwards to the Msg base. Each message finds the current
 * scene through GameSceneManager and calls into it. Most of them look up the PlayScene and do
 * nothing when it is not current. Shared state lives in singletons: User holds the equipped boat
 * and crew ids and the saved position, and GameMsgManager receives follow-up messages. The blur
 * message also drives Time.timeScale.
 */
using UnityEngine;
using NLib;

public class MsgSetFishingState : Msg
{
    public MsgSetFishingState(int _priority, float _delay) : base(_priority, _delay) { }

    /// <summary>
    /// Forwards the state case and its extra arguments unchanged to the fishing manager, and does
    /// nothing outside the play scene.
    /// </summary>
    public MsgSetFishingState(FishingStateMachine.eCase state, params object[] args) : base()
    {
        var playScene = MonoSingleton<GameSceneManager>.instance.getCurrentScene<PlayScene>();
        if (playScene != null)
        {
            playScene.fishingMgr.setStateCase(state, args);
        }
    }
}

public class MsgSetActiveBlur : Msg
{
    public MsgSetActiveBlur(int _priority, float _delay) : base(_priority, _delay) { }

    public MsgSetActiveBlur(bool active) : base()
    {
        PlayScene playScene;
        // The play scene is tried first and handling it returns, so at most one scene is changed.
        // The isBlurred comparison skips a request that matches the current blur and leaves
        // timeScale untouched. Example: asking for active true while already blurred does nothing.
        if (MonoSingleton<GameSceneManager>.instance.tryGetCurrentScene(eScene.Play, out playScene) == true &&
            active != playScene.cameraController.isBlurred)
        {
            playScene.cameraController.setActiveBlur(active);

            // Blurring freezes time at timeScale 0, and unblurring sets it to 1, replacing
            // whatever timeScale was in effect before.
            if (active)
                Time.timeScale = 0f;
            else
                Time.timeScale = 1f;

            return;
        }

        AquariumScene aquariumScene;
        if (MonoSingleton<GameSceneManager>.instance.tryGetCurrentScene(eScene.Aquarium, out aquariumScene) == true &&
            active != aquariumScene.cameraController.isBlurred)
        {
            aquariumScene.cameraController.setActiveBlur(active);

            if (active)
                Time.timeScale = 0f;
            else
                Time.timeScale = 1f;

            return;
        }
    }
}

public class MsgRefreshMoveEndAreaTrigger : Msg
{
    public MsgRefreshMoveEndAreaTrigger(int _priority, float _delay) : base(_priority, _delay) { }

    public MsgRefreshMoveEndAreaTrigger() : base()
    {
        var playScene = MonoSingleton<GameSceneManager>.instance.getCurrentScene<PlayScene>();
        if (playScene != null)
        {
            playScene.fishingMgr.refreshMoveEndAreaTrigger();
        }
    }
}

public class MsgChangeBoat : Msg
{
    public MsgChangeBoat(int _priority, float _delay) : base(_priority, _delay) { }

    public MsgChangeBoat() : base()
    {
        var playScene = MonoSingleton<GameSceneManager>.instance.getCurrentScene<PlayScene>();
        if (playScene != null)
        {
            playScene.fishingMgr.player.boat.setBoat(NonMonoSingleton<User>.instance.userBoat.equipId);
        }
    }
}

public class MsgChangeCrew : Msg
{
    public MsgChangeCrew(int _priority, float _delay) : base(_priority, _delay) { }

    public MsgChangeCrew() : base()
    {
        var playScene = MonoSingleton<GameSceneManager>.instance.getCurrentScene<PlayScene>();
        if (playScene != null)
        {
            var crew = playScene.fishingMgr.player.crew;
            // The hook and line are re-attached after setCrew, so they read the rod end rigidbody
            // of the crew that was just set.
            crew.setCrew(NonMonoSingleton<User>.instance.userCrew.equipId);

            var fishHook = playScene.fishingMgr.player.fishHook;
            fishHook.setJointConnectBody(crew.rodEndRigidbody);

            var fishLine = playScene.fishingMgr.player.fishLine;
            fishLine.setLine(crew.rodEndRigidbody.transform, fishHook.transform);
        }
    }
}

public class MsgLoadScenePlayToAquarium : Msg
{
    public MsgLoadScenePlayToAquarium(int _priority, float _delay) : base(_priority, _delay) { }

    public MsgLoadScenePlayToAquarium() : base()
    {
        var playScene = MonoSingleton<GameSceneManager>.instance.getCurrentScene<PlayScene>();
        if (playScene != null)
        {
            // The player's x position and the day progress are written to the user info before the
            // loading container starts, while the play scene objects can still be read.
            NonMonoSingleton<User>.instance.userInfo.curPlayerPosX = playScene.fishingMgr.player.transform.position.x;
            NonMonoSingleton<User>.instance.userInfo.curDayEvaluate = playScene.dayController.dayEvaluate;

            var sceneLoadingContainer = new GameSceneLoadingContainer();

            var aquariumData = new AquariumLoadSceneData();
            aquariumData.aquariumId = NonMonoSingleton<User>.instance.userInfo.curAquariumId;

            var item = new GameLoadingItemLoadScene(eScene.Aquarium, aquariumData);
            sceneLoadingContainer.add(item);
            sceneLoadingContainer.start();

            // The switch to the MoveScene play state is posted as a new message only after the
            // aquarium load has been started.
            MonoSingleton<GameMsgManager>.instance.addMsg(new MsgSetPlayState(PlayStateMachine.eCase.MoveScene));
        }
    }
}
