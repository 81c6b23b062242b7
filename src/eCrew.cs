/// <summary>
/// CrewTable row ids the code names.
/// </summary>
public enum eCrew
{
    DIO = 1,
}
