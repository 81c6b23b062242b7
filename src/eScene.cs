/// <summary>
/// Scene names. The scene root holds the GameScene class named name + "Scene".
/// </summary>
public class eScene
{
    public const string Start = "Start";
    public const string Logo = "Logo";
    public const string Play = "Play";
    public const string Aquarium = "Aquarium";
    public const string LoadMap = "LoadMap";
    public const string LoadData = "LoadData";
}
