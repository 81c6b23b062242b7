namespace NLib
{
    /// <summary>
    /// Whether an ad could be shown.
    /// </summary>
    public enum eAdsShowResult
    {
        Result,
        NotConnect,
        NotLoaded,
    }

    /// <summary>
    /// How a shown ad ended: watched to the end, closed early, or failed.
    /// </summary>
    public enum eAdsPlayResult
    {
        Play,
        PlayHalf,
        PlayError,
    }
}
