/// <summary>
/// OptionItemTable ability column; one equip slot per value except None.
/// </summary>
public enum eAbilityType
{
    None = 0,
    BaitGrade = 1,
    BaitGuard = 2,
    HideBait = 3,
    Fish = 4,
}
