// Stand-in for GoogleMobileAds.Api.RewardBasedVideoAd (Google Mobile Ads Unity plugin 3.x). No network: a load succeeds at
// once; a shown ad opens and starts on a later frame, and on the frame after the video has played to the end: rewarded, closed.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public class RewardBasedVideoAd
	{
		static RewardBasedVideoAd s_instance;

		public event EventHandler<EventArgs> OnAdLoaded;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
		public event EventHandler<EventArgs> OnAdOpening;
		public event EventHandler<EventArgs> OnAdStarted;
		public event EventHandler<Reward> OnAdRewarded;
		public event EventHandler<EventArgs> OnAdClosed;
		public event EventHandler<EventArgs> OnAdLeavingApplication;

		bool m_loaded;

		/// <summary>The ad unit of the last load.</summary>
		public string adUnitId { get; private set; }

		public static RewardBasedVideoAd Instance => s_instance ?? (s_instance = new RewardBasedVideoAd());

		RewardBasedVideoAd() { }

		public void LoadAd(AdRequest request, string adUnitId)
		{
			this.adUnitId = adUnitId;
			m_loaded = true;
			OnAdLoaded?.Invoke(this, EventArgs.Empty);
		}

		public bool IsLoaded() => m_loaded;

		public void Show()
		{
			if (!m_loaded) return;
			m_loaded = false;
			SdkHost.post(() => {
				OnAdOpening?.Invoke(this, EventArgs.Empty);
				OnAdStarted?.Invoke(this, EventArgs.Empty);
				SdkHost.post(() => {
					OnAdRewarded?.Invoke(this, new Reward { Type = "Reward", Amount = 1 });
					OnAdClosed?.Invoke(this, EventArgs.Empty);
				});
			});
		}

		// A fresh app start: the shared instance and its subscribers are dropped.
		internal static void reset() { s_instance = null; }
	}
}
