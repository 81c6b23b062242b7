using System;

/// <summary>
/// Load data of the game's scenes. A loading item that loads the scene sets loadDoneCallback;
/// the scene calls it with 1 once it is ready (GameScene.loadDone).
/// </summary>
public class GameLoadSceneData : NLib.Loading.LoadSceneData
{
    public Action<float> loadDoneCallback;
}
