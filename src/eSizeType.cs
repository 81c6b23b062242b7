/// <summary>
/// Fish size grade, also the bait grade and the star count. Values run 0..n without gaps, smallest
/// first.
/// </summary>
public enum eSizeType
{
    None = 0,
    Bronze = 1,
    Silver = 2,
    Gold = 3,
    Diamond = 4,
}
