using NLib;
using UnityEngine;

/// <summary>
/// The boot scene after Start: it brings up every system that needs the settings or the tables,
/// reads the local save, then loads the Play scene behind the loading screen. StartScene has already
/// made the UI manager, the settings, social and vibration.
/// </summary>
public class LogoScene : GameScene
{
    protected override void initialize()
    {
        base.initialize();

        // Messages read their per-frame count from the settings StartScene loaded.
        MonoSingleton<GameMsgManager>.instance.initialize();
        MonoSingleton<SoundManager>.instance.initialize();
        // Before the user data: loading it creates schedules (shop free gold).
        MonoSingleton<GameSchedulerManager>.instance.Initialize();

        // The first use of the table manager loads every table.
        Console.assert(NonMonoSingleton<GameTableManager>.instance.isLoaded);

        // Fresh progress from the tables, then the local save on top of it (a first run has none).
        NonMonoSingleton<User>.instance.initialize();
        var serializer = new UserDataSerializer();
        serializer.readAllData();
        NonMonoSingleton<User>.instance.deserialize(serializer, false);

        // Needs the saved no-ads flag.
        MonoSingleton<GameAdsManager>.instance.initialize(NonMonoSingleton<User>.instance.userInfo.isNoAds);
        MonoSingleton<InAppManager>.instance.initialize();

        var analytics = new GameObject("Analytics");
        analytics.AddComponent<FirebaseAnalytics>();
        analytics.AddComponent<FlurryAnalytics>();
        DontDestroyOnLoad(analytics);

        var loadingContainer = new GameSceneLoadingContainer();
        loadingContainer.add(new GameLoadingItemLoadScene(eScene.Play, new GameLoadSceneData()));
        loadingContainer.start();
    }
}
