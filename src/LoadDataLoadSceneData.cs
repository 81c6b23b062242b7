/// <summary>
/// Load data of the LoadData scene: the saved data (cloud save bytes) to apply.
/// </summary>
public class LoadDataLoadSceneData : GameLoadSceneData
{
    public byte[] data;
}
