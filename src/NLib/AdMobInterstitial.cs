/*
 * AdMob interstitial unit. request destroys the previous InterstitialAd, creates a new one for
 * unitId, attaches handlers and loads it. show relies on the SDK's IsLoaded and otherwise reports
 * PlayError at once. The close handler sets m_isClosed and marks GameAdsManager as not closed.
 * Update then reports Play, clears the callback and loads the next ad.
 */
using GoogleMobileAds.Api;
using System;

namespace NLib
{
    /// <summary>
    /// Full-screen AdMob ad. A load starts at initialize and again after each close.
    /// </summary>
    public class AdMobInterstitial : AdMob
    {
        private InterstitialAd m_video;
        /// <summary>
        /// Set by the close handler and consumed in Update.
        /// </summary>
        private bool m_isClosed = false;

        public override AdsUnit.eUnit unitType
        {
            get { return AdsUnit.eUnit.Interstitial; }
        }

        public override void initialize(int _uuid, string _appId, string _unitId)
        {
            base.initialize(_uuid, _appId, _unitId);

            request();
        }

        public override bool show(Action<eAdsShowResult, eAdsPlayResult> callback)
        {
            if (isLoaded())
            {
                base.show(callback);

                m_video.Show();

                return true;
            }

            Console.trace("video is not ready yet");

            if (callback != null)
            {
                callback(eAdsShowResult.Result, eAdsPlayResult.PlayError);
            }

            return false;
        }

        public override void request()
        {
            base.request();

            // The previous ad object is destroyed before a new one replaces it.
            if (m_video != null)
            {
                m_video.Destroy();
            }

            m_video = new InterstitialAd(unitId);

            // Handlers are attached to each new instance because the ad object is replaced on
            // every request.
            m_video.OnAdLoaded += HandleVideoLoaded;
            m_video.OnAdFailedToLoad += HandleVideoFailedToLoad;
            m_video.OnAdOpening += HandleVideoOpened;
            m_video.OnAdClosed += HandleVideoClosed;
            m_video.OnAdLeavingApplication += HandleVideoLeftApplication;

            m_video.LoadAd(createAdRequest());
        }

        public override bool isLoaded()
        {
            if (m_video == null)
            {
                return false;
            }

            // Readiness comes from the SDK, not from a local flag.
            return m_video.IsLoaded();
        }

        public void Update()
        {
            if (m_isClosed == true)
            {
                m_isClosed = false;
                MonoSingleton<GameAdsManager>.instance.isClosed = true;

                if (m_callback != null)
                {
                    // An interstitial always counts as played, however long it was watched.
                    m_callback(eAdsShowResult.Result, eAdsPlayResult.Play);

                    m_callback = null;
                }

                // The next ad is requested after every close, with or without a show callback.
                request();
            }
        }

        public void HandleVideoLoaded(object sender, EventArgs args)
        {
            Console.trace("HandleVideoLoaded event received");
        }

        public void HandleVideoFailedToLoad(object sender, AdFailedToLoadEventArgs args)
        {
            Console.trace("HandleVideoFailedToLoad event received with message: " + args.Message);

            // A load failure reports PlayError to a pending callback but neither clears it nor
            // requests again.
            if (m_callback != null)
            {
                m_callback(eAdsShowResult.Result, eAdsPlayResult.PlayError);
            }
        }

        public void HandleVideoOpened(object sender, EventArgs args)
        {
            Console.trace("HandleVideoOpened event received");
        }

        public void HandleVideoClosed(object sender, EventArgs args)
        {
            Console.trace("HandleVideoClosed event received");

            // Result handling is left to Update; this handler only raises the flags.
            m_isClosed = true;
            MonoSingleton<GameAdsManager>.instance.isClosed = false;
        }

        public void HandleVideoLeftApplication(object sender, EventArgs args)
        {
            Console.trace("HandleVideoLeftApplication event received");
        }
    }
}
