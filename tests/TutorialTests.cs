using UnityEngine;
using Xunit;

/// <summary>
/// A first run: the intro cartoon, the title, then the tutorial chain up to the fishing button; skipping all tutorials;
/// the observe-map fly-through of the chain.
/// </summary>
public class TutorialTests : GameTest
{
    static UserTutorial tutorials => User.instance.userTutorial;
    static int currentId => TutorialManager.instance.current != null ? TutorialManager.instance.current.tableId : 0;
    static PlayScene playScene => GameSceneManager.instance.getCurrentScene<PlayScene>();
    static UIPlayScene ui => playScene.getUI<UIPlayScene>();

    /// <summary>Starts a first run and skips the cartoon with its button once it shows (5 s in); the title follows.</summary>
    void startAndSkipCartoon()
    {
        startToPlay();
        Assert.NotNull(Host.find("UICartoon(Clone)"));
        Host.wait(5.5f);
        Assert.True(Host.click("UICartoon(Clone)/Skip"));
        waitUntil(() => playScene.getCurStateCase() == PlayStateMachine.eCase.Intro, 5f);
    }

    /// <summary>Taps the tutorial on screen once it takes taps.</summary>
    static void tap(int id, string view)
    {
        waitUntil(() => currentId == id, 5f);
        Host.wait(1f);
        Assert.True(Host.release(view + "(Clone)/Block"));
    }

    /// <summary>Welcome, then the move step: the boat is driven out past x = 2 and let go.</summary>
    void welcomeAndMove()
    {
        tap(1, "TutorialWelcome");
        waitUntil(() => currentId == 2, 5f);
        Host.wait(1f);
        Assert.True(Host.press("Canvas/MovePanel/Right"));
        waitUntil(() => playScene.fishingMgr.player.position.x >= 2f, 10f);
        Assert.True(Host.release("Canvas/MovePanel/Right"));
        waitUntil(() => currentId == 3, 5f);
    }

    [Fact]
    public void FirstRunGoesFromTheIntroThroughTheTutorialsToTheFishingButton()
    {
        startToPlay();
        // The cartoon plays to its end by itself, then the title shows and hides itself, then play is Idle.
        waitUntil(() => playScene.getCurStateCase() == PlayStateMachine.eCase.Intro, 20f);
        Assert.True(User.instance.userInfo.isShowCartoon);
        Assert.Null(Host.find("UICartoon(Clone)"));
        Assert.True(ui.uiTitle.gameObject.activeSelf);
        waitUntil(() => playScene.getCurStateCase() == PlayStateMachine.eCase.Idle, 10f);
        Assert.False(ui.uiTitle.gameObject.activeSelf);
        Assert.False(ui.uiPlayBottom.uiPlayFishingButton.gameObject.activeInHierarchy);

        welcomeAndMove();
        // The fly-through (3), then the reeling lesson (4), which stops time until OK.
        waitUntil(() => currentId == 4, 20f);
        Assert.Equal(0f, Time.timeScale);
        Host.wait(0.5f);
        Assert.True(Host.click("TutorialReeling(Clone)/Ok"));
        Assert.Equal(1f, Time.timeScale);
        tap(5, "TutorialFishingButton");
        waitUntil(() => currentId == 6, 5f);
        Assert.True(ui.uiPlayBottom.uiPlayFishingButton.gameObject.activeInHierarchy);
        tap(6, "TutorialCharged");
        waitUntil(() => TutorialManager.instance.current == null, 5f);

        for (int id = 1; id <= 6; id++)
            Assert.True(tutorials.isCompleted(id), "tutorial " + id);
        Assert.True(ui.uiPlayBottom.uiPlayFishingButton.gameObject.activeInHierarchy);
        Assert.True(ui.uiPlayTop.uiPlayInfo.gameObject.activeInHierarchy);
        noErrors();
    }

    [Fact]
    public void SkipAllEndsEveryTutorialAndANewStartShowsNone()
    {
        startAndSkipCartoon();
        waitUntil(() => currentId == 1, 10f);
        Host.wait(1f);
        Assert.True(Host.click("TutorialWelcome(Clone)/Skip"));
        Host.wait(0.5f);
        Assert.NotNull(Host.find("UITutorialSkipWindow"));
        Assert.Equal(0f, Time.timeScale);

        Assert.True(Host.click("UITutorialSkipWindow/Skip"));
        Host.wait(1f);
        Assert.Null(TutorialManager.instance.current);
        Assert.Null(Host.find("TutorialWelcome(Clone)"));
        Assert.Null(Host.find("UITutorialSkipWindow"));
        Assert.True(tutorials.isAllCompleted);
        Assert.Equal(1f, Time.timeScale);
        Assert.True(ui.uiPlayBottom.uiPlayFishingButton.gameObject.activeInHierarchy);
        noErrors();

        // Opened again: no cartoon, straight to Idle, and no tutorial.
        restart();
        startToPlay();
        Host.wait(2f);
        Assert.Null(Host.find("UICartoon(Clone)"));
        Assert.Equal(PlayStateMachine.eCase.Idle, playScene.getCurStateCase());
        Assert.Null(TutorialManager.instance.current);
        Assert.True(ui.uiPlayBottom.uiPlayFishingButton.gameObject.activeInHierarchy);
        noErrors();
    }

    [Fact]
    public void ObserveMapFlyThroughEndsAndGivesControlBack()
    {
        startAndSkipCartoon();
        welcomeAndMove();

        // Once the boat has slowed down, the window opens and the camera dummy flies the map's path from where it is.
        Transform dummy = playScene.fishingMgr.player.defaultCameraDummy;
        waitUntil(() => Host.find("UIObserveMapWindow") != null, 10f);
        Vector3 start = dummy.position;
        Host.wait(1.5f);
        Assert.NotNull(GameObject.Find("ObserveFishPathRootDummy"));
        Assert.False(ui.mainCanvas.enabled);
        // The camera follows the dummy along the path.
        Transform camera = Camera.main.transform;
        Vector3 cameraStart = camera.position;
        float far = 0f, cameraFar = 0f;
        waitUntil(() =>
        {
            far = Mathf.Max(far, (dummy.position - start).magnitude);
            cameraFar = Mathf.Max(cameraFar, (camera.position - cameraStart).magnitude);
            return Host.find("UIObserveMapWindow") == null;
        }, 15f);
        Assert.True(far > 10f);
        Assert.True(cameraFar > 10f);

        // The path ends where it began; the window, the path and the step are gone, and the main panel is back.
        Assert.Equal(start, dummy.position);
        Assert.Null(GameObject.Find("ObserveFishPathRootDummy"));
        Assert.True(ui.mainCanvas.enabled);
        Assert.True(tutorials.isCompleted(3));
        waitUntil(() => currentId == 4, 5f);
        noErrors();
    }

    [Fact]
    public void QuestTutorialClosesTheCatchSoTheMenuTutorialOpensTheDailyDelivery()
    {
        // A player who has kept a first fish: the tutorials up to the keep-fish one are done.
        Host.loadScene("Start");
        waitUntil(() => Host.sceneName == eScene.Play, 20f);
        User.instance.userInfo.isShowCartoon = true;
        foreach (int id in new[] { 1, 2, 3, 4, 5, 6, 100 })
            tutorials.complete(id);
        waitUntil(() => !GameSceneManager.instance.isLoading && playScene.getCurStateCase() == PlayStateMachine.eCase.Idle, 20f);

        // The second catch's window runs the quest tutorial; its tap closes the window, then the menu tutorial follows.
        GameUIManager.instance.openSuccessWindow(new UISuccessWindowCreateData { tableId = 1 });
        tap(200, "TutorialQuest");
        waitUntil(() => currentId == 300, 5f);
        Assert.False(isOpen("UISuccessWindow"));
        tap(300, "TutorialMenu");
        waitUntil(() => isOpen("UIDailyReserveWindow"), 5f);
        Assert.True(tutorials.isCompleted(300));
        noErrors();
    }
}
