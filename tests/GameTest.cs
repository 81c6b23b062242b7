using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test plays a fresh install: an empty data folder, a fresh world, and the plain singletons made anew.
/// </summary>
public abstract class GameTest : IDisposable
{
    protected string m_dataPath = Path.Combine(Path.GetTempPath(), "fishing-test-" + Guid.NewGuid().ToString("N"));

    protected GameTest()
    {
        Host.echo = false;
        restart();
    }

    /// <summary>Like closing the app and opening it again on the same device: the data folder stays.</summary>
    protected void restart()
    {
        Host.reset(m_dataPath);
        foreach (var type in new[] { typeof(User), typeof(TutorialManager) })
        {
            typeof(NLib.NonMonoSingleton<>).MakeGenericType(type)
                .GetField("s_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        }
    }

    /// <summary>Starts the program as the example does and runs until the Play scene is loaded and its loading screen gone.</summary>
    protected void startToPlay()
    {
        Host.loadScene("Start");
        waitUntil(() => Host.sceneName == eScene.Play && !GameSceneManager.instance.isLoading, 20f);
    }

    /// <summary>Starts as a returning player (cartoon seen, tutorials done but tutorialLeft, a delivery reserved) and waits for the boat to be idle at the port.</summary>
    protected void startPlaying(int tutorialLeft = 0)
    {
        Host.loadScene("Start");
        waitUntil(() => Host.sceneName == eScene.Play, 20f);
        User.instance.userInfo.isShowCartoon = true;
        if (tutorialLeft == 0)
            User.instance.userTutorial.completeAll();
        else
            GameTableManager.instance.getTable<TutorialTable>(eTable.Tutorial).forEach((int id, TutorialRow row) => { if (id != tutorialLeft) User.instance.userTutorial.complete(id); });
        User.instance.userDailyReserve.reserveEndTime = DateTime.Now.AddDays(1).ToString();   // a delivery reserved, not yet due
        waitUntil(() => !GameSceneManager.instance.isLoading && GameSceneManager.instance.getCurrentScene<PlayScene>() != null
            && GameSceneManager.instance.getCurrentScene<PlayScene>().fishingMgr.getCurStateCase() == FishingStateMachine.eCase.Idle, 20f);
    }

    protected static User user => User.instance;

    protected static bool isOpen(string window) => Host.screen().Contains("window: " + window + " ");

    protected static void waitUntil(Func<bool> done, float seconds)
    {
        for (float t = 0f; t < seconds && !done(); t += Host.frameTime)
            Host.step();
        Assert.True(done(), "timed out");
    }

    protected static void noErrors() => Assert.True(Host.errors.Count == 0, string.Join("\n", Host.errors));

    public void Dispose()
    {
        Host.reset(m_dataPath);
        try { Directory.Delete(m_dataPath, true); } catch (IOException) { }
    }
}
