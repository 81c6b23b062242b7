// Stand-in for GoogleMobileAds.Api.MobileAds (Google Mobile Ads Unity plugin 3.x).
namespace GoogleMobileAds.Api
{
	public class MobileAds
	{
		/// <summary>The app id the SDK was started with (null before Initialize).</summary>
		public static string initializedAppId { get; private set; }

		public static void Initialize(string appId) { initializedAppId = appId; }

		internal static void reset() { initializedAppId = null; }
	}
}
