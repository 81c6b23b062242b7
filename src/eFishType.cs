/// <summary>
/// FishTable fishType column.
/// </summary>
public enum eFishType
{
    None = 0,
}
