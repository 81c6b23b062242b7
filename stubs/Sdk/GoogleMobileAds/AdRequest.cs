// Stand-in for GoogleMobileAds.Api.AdRequest and its Builder (Google Mobile Ads Unity plugin 3.x).
namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		AdRequest() { }

		public class Builder
		{
			public AdRequest Build() => new AdRequest();
		}
	}
}
