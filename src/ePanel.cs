/// <summary>
/// Holds string constants, here the path for the chest-opening UI.
/// </summary>
public class ePanel
{
    public const string ChestOpen = "UI/ChestOpen/UIChestOpen";
}
