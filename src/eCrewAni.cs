/// <summary>
/// Spine animation names of the crew.
/// </summary>
public class eCrewAni
{
    public const string Idle = "idle";
    public const string Reeling = "reeling";
    public const string Hook = "hook";
}
