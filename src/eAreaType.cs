/// <summary>
/// The three kinds of area: Port, Sea and Aquarium.
/// </summary>
public enum eAreaType
{
    Port,
    Sea,
    Aquarium,
}
