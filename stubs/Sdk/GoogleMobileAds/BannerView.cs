// Stand-in for GoogleMobileAds.Api.BannerView (Google Mobile Ads Unity plugin 3.x). No network: a load succeeds at once and
// the banner shows itself until Hide.
using System;

namespace GoogleMobileAds.Api
{
	public class BannerView
	{
		public event EventHandler<EventArgs> OnAdLoaded;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
		public event EventHandler<EventArgs> OnAdOpening;
		public event EventHandler<EventArgs> OnAdClosed;
		public event EventHandler<EventArgs> OnAdLeavingApplication;

		bool m_destroyed;

		public string adUnitId { get; }
		public AdSize adSize { get; }
		public AdPosition position { get; private set; }
		public bool isVisible { get; private set; }

		public BannerView(string adUnitId, AdSize adSize, AdPosition position)
		{
			this.adUnitId = adUnitId;
			this.adSize = adSize;
			this.position = position;
		}

		public void LoadAd(AdRequest request)
		{
			if (m_destroyed) return;
			isVisible = true;
			OnAdLoaded?.Invoke(this, EventArgs.Empty);
		}

		public void Show() { isVisible = !m_destroyed; }
		public void Hide() { isVisible = false; }
		public void SetPosition(AdPosition adPosition) { position = adPosition; }
		public void Destroy() { m_destroyed = true; isVisible = false; }
	}
}
