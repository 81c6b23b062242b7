namespace NLib.Loading
{
    /// <summary>
    /// Data handed to the scene being loaded (subclassed by the game).
    /// </summary>
    public class LoadSceneData
    {
    }
}
