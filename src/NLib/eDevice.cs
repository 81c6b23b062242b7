namespace NLib
{
    /// <summary>
    /// Device column of the ads id table.
    /// </summary>
    public enum eDevice
    {
        None = 0,
        Android = 1,
        iOS = 2,
    }
}
