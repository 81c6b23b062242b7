/*
 * Loads the Start scene and checks that it hands over to the logo scene within five seconds
 * without errors.
 */
using UnityEngine;
using Xunit;

public class StartTests : GameTest
{
    [Fact]
    public void theStartReachesTheLogoSceneWithNoError()
    {
        Host.loadScene("Start");
        waitUntil(() => GameSceneManager.instance.getCurrentScene<LogoScene>() != null, 5f);
        Assert.Equal(eScene.Start, GameSceneManager.instance.prevSceneName);
        noErrors();
    }
}
