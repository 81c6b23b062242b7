public class GameConstants
{
    /// <summary>
    /// Name of the cloud saved game.
    /// </summary>
    public const string SaveFileName = "SaveData";
}
