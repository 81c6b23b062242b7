// Stand-in for GoogleMobileAds.Api.AdSize (Google Mobile Ads Unity plugin 3.x).
namespace GoogleMobileAds.Api
{
	public class AdSize
	{
		public const int FullWidth = -1;   // width meaning "the full width of the screen"

		public int Width { get; }
		public int Height { get; }

		public AdSize(int width, int height) { Width = width; Height = height; }
	}
}
