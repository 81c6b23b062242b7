using GoogleMobileAds.Api;

namespace NLib
{
    /// <summary>
    /// Base of the AdMob units.
    /// </summary>
    public abstract class AdMob : AdsUnit
    {
        public override eCom comType
        {
            get { return eCom.AdMob; }
        }

        protected AdRequest createAdRequest()
        {
            return new AdRequest.Builder().Build();
        }
    }
}
