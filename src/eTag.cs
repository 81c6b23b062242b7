/// <summary>
/// Tag names kept as constants, so code looks tags up with one spelling.
/// </summary>
public class eTag
{
    public const string RootCanvas = "RootCanvas";
    public const string Boat = "Boat";
    public const string Hook = "Hook";
}
