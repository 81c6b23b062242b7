using GoogleMobileAds.Api;

namespace NLib
{
    /// <summary>
    /// Base of the AdMob units.
    /// </summary>
    public abstract class AdMob : AdsUnit
    {
        protected AdRequest createAdRequest()
        {
            return new AdRequest.Builder().Build();
        }
    }
}
