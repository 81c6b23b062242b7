/// <summary>
/// Sprite names for ResourceManager.getSprite.
/// </summary>
public class eSprite
{
    public const string IconRod = "IconRod";
    public const string IconReel = "IconReel";
    public const string IconFishLine = "IconFishLine";
    public const string IconWarning = "IconWarning";
}
