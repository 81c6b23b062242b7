using NLib;

/// <summary>
/// Applies saved data given as bytes (a cloud save, LoadDataLoadSceneData.data) over the player's
/// progress, saves it locally, then loads the Play scene behind the loading screen.
/// </summary>
public class LoadDataScene : GameScene
{
    protected override void initialize()
    {
        base.initialize();

        var loadData = loadSceneData as LoadDataLoadSceneData;
        var serializer = new UserDataSerializer(loadData.data);
        NonMonoSingleton<User>.instance.deserialize(serializer, true);
        NonMonoSingleton<User>.instance.saveAll();

        // Lets the loading screen that brought us here hide; the next one waits for it.
        loadDone();

        var loadingContainer = new GameSceneLoadingContainer();
        loadingContainer.add(new GameLoadingItemLoadScene(eScene.Play, new GameLoadSceneData()));
        loadingContainer.start();
    }
}
