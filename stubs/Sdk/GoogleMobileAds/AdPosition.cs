// Stand-in for GoogleMobileAds.Api.AdPosition (Google Mobile Ads Unity plugin 3.x).
namespace GoogleMobileAds.Api
{
	public enum AdPosition { Bottom = 1 }
}
