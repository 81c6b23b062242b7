// Stand-in for the AudienceNetwork rewarded video delegate types (Audience Network Unity SDK 5.x).
namespace AudienceNetwork
{
	public delegate void FBRewardedVideoAdDelegate();

	public delegate void FBRewardedVideoAdDidFailWithErrorDelegate(string error);
}
