/// <summary>
/// Load data of the LoadMap scene: the map to move to.
/// </summary>
public class LoadMapLoadSceneData : GameLoadSceneData
{
    public int mapId;
}
