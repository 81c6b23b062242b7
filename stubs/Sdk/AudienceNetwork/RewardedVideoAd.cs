// Stand-in for AudienceNetwork.RewardedVideoAd (Audience Network Unity SDK 5.x). No network: a load succeeds at once; a
// shown ad logs its impression on a later frame, and on the frame after the video has played to the end: complete, closed.
using System;
using UnityEngine;

namespace AudienceNetwork
{
	public class RewardedVideoAd : IDisposable
	{
		bool m_loaded;
		bool m_disposed;

		public string PlacementId { get; }
		public GameObject registeredObject { get; private set; }

		public FBRewardedVideoAdDelegate RewardedVideoAdDidLoad { get; set; }
		public FBRewardedVideoAdDelegate RewardedVideoAdWillLogImpression { get; set; }
		public FBRewardedVideoAdDidFailWithErrorDelegate RewardedVideoAdDidFailWithError { get; set; }
		public FBRewardedVideoAdDelegate RewardedVideoAdDidClick { get; set; }
		public FBRewardedVideoAdDelegate RewardedVideoAdDidClose { get; set; }
		public FBRewardedVideoAdDelegate RewardedVideoAdComplete { get; set; }
		public FBRewardedVideoAdDelegate RewardedVideoAdDidSucceed { get; set; }
		public FBRewardedVideoAdDelegate RewardedVideoAdDidFail { get; set; }
		public FBRewardedVideoAdDelegate rewardedVideoAdActivityDestroyed { get; set; }

		public RewardedVideoAd(string placementId) { PlacementId = placementId; }

		public void Register(GameObject gameObject) { registeredObject = gameObject; }

		public void LoadAd()
		{
			if (m_disposed) return;
			m_loaded = true;
			raise(RewardedVideoAdDidLoad);
		}

		public bool IsValid() => m_loaded && !m_disposed;

		public bool Show()
		{
			if (!IsValid()) return false;
			m_loaded = false;
			SdkHost.post(() => {
				raise(RewardedVideoAdWillLogImpression);
				SdkHost.post(() => {
					raise(RewardedVideoAdComplete);
					raise(RewardedVideoAdDidClose);
				});
			});
			return true;
		}

		public void Dispose() { m_disposed = true; m_loaded = false; }

		void raise(FBRewardedVideoAdDelegate callback)
		{
			if (!m_disposed) callback?.Invoke();
		}
	}
}
