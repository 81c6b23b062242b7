/*
 * AdMob banner unit. request replaces any previous BannerView with a new full-width view, 50 high,
 * at the bottom, attaches handlers and loads it. show, hide and setBannerPosition act only once a
 * view exists. isLoaded is true as soon as a view exists, whether or not loading succeeded. The
 * event handlers only log.
 */
using GoogleMobileAds.Api;
using System;

namespace NLib
{
    public class AdMobBanner : AdMob
    {
        private BannerView m_bannerView;

        public override AdsUnit.eUnit unitType
        {
            get { return AdsUnit.eUnit.Banner; }
        }

        public override void request()
        {
            base.request();

            // The old view is destroyed before it is replaced, so only one banner view is alive.
            if (m_bannerView != null)
            {
                m_bannerView.Destroy();
            }

            m_bannerView = new BannerView(unitId, new AdSize(AdSize.FullWidth, 50), AdPosition.Bottom);

            m_bannerView.OnAdLoaded += HandleAdLoaded;
            m_bannerView.OnAdFailedToLoad += HandleAdFailedToLoad;
            m_bannerView.OnAdOpening += HandleAdOpened;
            m_bannerView.OnAdClosed += HandleAdClosed;
            m_bannerView.OnAdLeavingApplication += HandleAdLeftApplication;

            m_bannerView.LoadAd(createAdRequest());
        }

        /// <summary>
        /// Returns false before the first request without calling the callback; nothing in this
        /// class ever calls the callback.
        /// </summary>
        public override bool show(Action<eAdsShowResult, eAdsPlayResult> callback)
        {
            if (m_bannerView == null)
            {
                return false;
            }

            base.show(callback);
            m_bannerView.Show();

            return true;
        }

        public override void hide()
        {
            if (m_bannerView == null)
            {
                return;
            }

            m_bannerView.Hide();
        }

        /// <summary>
        /// True as soon as a view has been created, even if its load failed.
        /// </summary>
        public override bool isLoaded()
        {
            if (m_bannerView == null)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// A position change made before the first request is ignored, and the new view starts at
        /// the bottom.
        /// </summary>
        public void setBannerPosition(AdPosition position)
        {
            if (m_bannerView != null)
            {
                m_bannerView.SetPosition(position);
            }
        }

        public void HandleAdLoaded(object sender, EventArgs args)
        {
            Console.trace("HandleAdLoaded event received");
        }

        /// <summary>
        /// A load failure is only logged; no retry is made.
        /// </summary>
        public void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
        {
            Console.trace("HandleFailedToReceiveAd event received with message: " + args.Message);
        }

        public void HandleAdOpened(object sender, EventArgs args)
        {
            Console.trace("HandleAdOpened event received");
        }

        public void HandleAdClosed(object sender, EventArgs args)
        {
            Console.trace("HandleAdClosed event received");
        }

        public void HandleAdLeftApplication(object sender, EventArgs args)
        {
            Console.trace("HandleAdLeftApplication event received");
        }
    }
}
