/// <summary>
/// MapTable row ids the code names.
/// </summary>
public enum eMap
{
    Hole = 1,
}
