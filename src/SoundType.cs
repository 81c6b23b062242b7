/// <summary>
/// The two sound categories, Bgm and SE.
/// </summary>
public enum SoundType
{
    Bgm,
    SE,
}
