/*
 * Checks the framework behaviour the game relies on. Scene loading hands over to Play and hides
 * the loading screen, and a window path that is already open is not opened a second time. While
 * game time is paused, a toast and a message toast close differently. The scheduler calls back
 * once when its wall-clock time ends, and table rows read their columns in order whatever the
 * current culture. Each test drives the engine with Host steps and waits after startToPlay.
 */
using System.Globalization;
using System;
using System.Threading;
using NLib;
using UnityEngine;
using Xunit;

/// <summary>The framework rules the jobs rest on.</summary>
public class FrameworkTests : GameTest
{
    [Fact]
    public void theLoadingScreenHidesOnceTheNewSceneReportsItIsLoaded()
    {
        startToPlay();
        // The data from the last load must carry a callback. The loading window being gone shows
        // that the callback ran.
        var data = GameSceneManager.instance.loadSceneData as GameLoadSceneData;
        Assert.NotNull(data.loadDoneCallback);
        Assert.Null(UnityEngine.Object.FindObjectOfType<GameSceneUILoading>());
        Assert.Equal(eScene.Logo, GameSceneManager.instance.prevSceneName);
        noErrors();
    }

    [Fact]
    public void aWindowOpenedTwiceByTheSamePathIsOpenOnce()
    {
        startToPlay();
        var ui = GameUIManager.instance;
        int before = ui.windowCount;
        ui.openMessageWindow(new UIMessageWindowCreateData { messageType = UIMessageWindow.eType.Ok, desc = "first" });
        // This second call asks for the same window path while the first is still open, so it is
        // dropped. Only "first" reaches the screen, and the window count rises by one.
        ui.openMessageWindow(new UIMessageWindowCreateData { messageType = UIMessageWindow.eType.Ok, desc = "second" });
        Host.step();
        Assert.Equal(before + 1, ui.windowCount);
        Assert.Contains("first", Host.screen());
        Assert.DoesNotContain("second", Host.screen());
    }

    [Fact]
    public void whilePausedAToastClosesOnRealTimeAndAMessageToastWaitsForGameTime()
    {
        startToPlay();
        bool toastClosed = false, messageClosed = false;
        // A time scale of 0 stops game time. The toast still closes within two seconds, so it
        // counts real time, while the message toast waits until the time scale is back at 1.
        Time.timeScale = 0f;
        GameUIManager.instance.openToastWindow("toast", () => toastClosed = true, 0.5f);
        var toast = GameUIManager.instance.getWindow<UIToastWindow>("UIToastWindow");
        Host.wait(2f);
        Assert.True(toastClosed);
        // Unity's overloaded equality makes a destroyed window compare equal to null.
        Assert.True(toast == null);

        GameUIManager.instance.openMessageWindow(new UIMessageWindowCreateData {
            messageType = UIMessageWindow.eType.Toast, desc = "message", closeToastDuration = 0.5f, closeCallback = () => messageClosed = true });
        Host.wait(2f);
        Assert.False(messageClosed);
        Time.timeScale = 1f;
        Host.wait(2f);
        Assert.True(messageClosed);
    }

    [Fact]
    public void aScheduledWorkEndsOnTheClockAndCallsBackOnce()
    {
        startToPlay();
        var scheduler = GameSchedulerManager.instance;
        int calls = 0;
        // The work starts now and runs for 0.3 seconds. Sleeping 400 ms lets the real clock pass
        // its end, and the following wait gives the manager frames to call back exactly once and
        // drop the work.
        scheduler.CreateScheduler(eScheduleType.Fishing, 999, DateTime.Now, TimeSpan.FromSeconds(0.3), result => calls++);
        Host.step();
        Assert.NotNull(scheduler.GetScheduleWork(eScheduleType.Fishing, 999));
        Assert.Equal(0, calls);
        Thread.Sleep(400);
        Host.wait(0.2f);
        Assert.Equal(1, calls);
        Assert.Null(scheduler.GetScheduleWork(eScheduleType.Fishing, 999));
    }

    [Fact]
    public void tableRowsAreParsedInColumnOrderAndAMissingRowIsNull()
    {
        startToPlay();
        var fish = GameTableManager.instance.getRow<FishRow>(eTable.Fish, 1);
        Assert.Equal(1, fish.id);
        Assert.Equal(eSizeType.Bronze, fish.eSizeType);
        Assert.Equal(10, fish.price);
        var habitat = fish.getHabitatMapIdsEnumerator();
        Assert.True(habitat.MoveNext() && habitat.Current == 1);
        Assert.Null(GameTableManager.instance.getRow<FishRow>(eTable.Fish, 99999));

        // A package pair with no item is skipped whole, so the pairs after it keep their columns.
        var package = new RewardPackageRow();
        int i = 0;
        package.parse(new[] { "2", "3", "0", "0", "35", "1", "32", "1" }, ref i);
        var rewards = package.getPackageEnumerator();
        Assert.True(rewards.MoveNext() && rewards.Current.rewardItemId == 35 && rewards.Current.count == 1);
        Assert.True(rewards.MoveNext() && rewards.Current.rewardItemId == 32 && rewards.Current.count == 1);
        Assert.False(rewards.MoveNext());

        // Table numbers are written with a dot, whatever the device's language.
        var culture = CultureInfo.CurrentCulture;
        // German formatting uses a comma as the decimal point, so this checks that "1.5" is still
        // read as one and a half. The finally block restores the culture even if the assertion
        // fails, so later tests are not affected.
        CultureInfo.CurrentCulture = new CultureInfo("de-DE");
        try
        {
            var common = new CommonRow();
            i = 0;
            common.parse(new[] { "7", "1.5" }, ref i);
            Assert.Equal(1.5f, common.floatVlaue);
        }
        finally { CultureInfo.CurrentCulture = culture; }
    }
}
