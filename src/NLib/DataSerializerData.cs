namespace NLib
{
    /// <summary>
    /// Base of the classes that name a saved user section (User*Data, holding its Data class).
    /// </summary>
    public class DataSerializerData
    {
    }
}
