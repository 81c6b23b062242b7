// Stand-in for GoogleMobileAds.Api.Reward (Google Mobile Ads Unity plugin 3.x).
using System;

namespace GoogleMobileAds.Api
{
	public class Reward : EventArgs
	{
		public string Type { get; set; }
		public double Amount { get; set; }
	}
}
