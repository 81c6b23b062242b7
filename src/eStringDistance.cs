/// <summary>
/// Unit suffixes of a water depth.
/// </summary>
public class eStringDistance
{
    public const string Yard = "yd";
    public const string Meter = "m";
}
