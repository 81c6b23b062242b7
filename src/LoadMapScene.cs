using NLib;

/// <summary>
/// A pass-through scene for a map change (LoadMapLoadSceneData.mapId): it makes the map current and
/// entered, puts the boat back at the harbour (x = 0), then loads the Play scene, which builds
/// that map. The loading screen that brought us here stays up until the Play scene is ready.
/// </summary>
public class LoadMapScene : GameScene
{
    protected override void initialize()
    {
        base.initialize();

        var loadMapData = loadSceneData as LoadMapLoadSceneData;
        User user = NonMonoSingleton<User>.instance;
        user.userMap.curMapId = loadMapData.mapId;
        user.userMap.entry(loadMapData.mapId);
        user.userInfo.curPlayerPosX = 0f;

        var playData = new GameLoadSceneData();
        playData.loadDoneCallback = loadMapData.loadDoneCallback;
        MonoSingleton<GameSceneManager>.instance.loadScene(eScene.Play, playData);
    }
}
