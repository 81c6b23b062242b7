// Stand-in for GoogleMobileAds.Api.InterstitialAd (Google Mobile Ads Unity plugin 3.x). No network: a load succeeds at once;
// a shown ad opens on a later frame and closes on the frame after.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public class InterstitialAd
	{
		public event EventHandler<EventArgs> OnAdLoaded;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
		public event EventHandler<EventArgs> OnAdOpening;
		public event EventHandler<EventArgs> OnAdClosed;
		public event EventHandler<EventArgs> OnAdLeavingApplication;

		bool m_loaded;
		bool m_destroyed;

		public string adUnitId { get; }

		public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }

		public void LoadAd(AdRequest request)
		{
			if (m_destroyed) return;
			m_loaded = true;
			OnAdLoaded?.Invoke(this, EventArgs.Empty);
		}

		public bool IsLoaded() => m_loaded;

		public void Show()
		{
			if (!m_loaded || m_destroyed) return;
			m_loaded = false;   // shown once; another show needs a new load
			SdkHost.post(() => {
				raise(OnAdOpening);
				SdkHost.post(() => raise(OnAdClosed));
			});
		}

		public void Destroy() { m_destroyed = true; m_loaded = false; }

		void raise(EventHandler<EventArgs> handler)
		{
			if (!m_destroyed) handler?.Invoke(this, EventArgs.Empty);
		}
	}
}
