/*
 * AdMob rewarded video unit built on the shared RewardBasedVideoAd.Instance. initialize attaches
 * the handlers to that instance and loads, and each later request reuses it. The rewarded handler
 * sets m_isRecivedReward and the close handler sets m_isClosed. Update turns these two flags into
 * Play or PlayHalf for the stored callback, then loads the next video. show plays only when the
 * SDK reports loaded; otherwise it reports PlayError at once.
 */
using GoogleMobileAds.Api;
using System;

namespace NLib
{
    public class AdMobReward : AdMob
    {
        /// <summary>
        /// The SDK's shared instance, taken in initialize; request uses it directly, so initialize
        /// must run first.
        /// </summary>
        private RewardBasedVideoAd m_reward;
        private bool m_isRecivedReward = false;
        /// <summary>
        /// Set by the close handler and consumed in Update.
        /// </summary>
        private bool m_isClosed = false;

        public override AdsUnit.eUnit unitType
        {
            get { return AdsUnit.eUnit.Reward; }
        }

        public override void initialize(int _uuid, string _appId, string _unitId)
        {
            base.initialize(_uuid, _appId, _unitId);

            // No new ad object is made per request; the same instance is loaded again each time.
            m_reward = RewardBasedVideoAd.Instance;

            m_reward.OnAdLoaded += HandleRewardLoaded;
            m_reward.OnAdFailedToLoad += HandleRewardFailedToLoad;
            m_reward.OnAdOpening += HandleRewardOpened;
            m_reward.OnAdStarted += HandleRewardStarted;
            m_reward.OnAdRewarded += HandleRewardRewarded;
            m_reward.OnAdClosed += HandleRewardClosed;
            m_reward.OnAdLeavingApplication += HandleRewardLeftApplication;

            request();
        }

        public override bool show(Action<eAdsShowResult, eAdsPlayResult> callback)
        {
            if (isLoaded())
            {
                base.show(callback);

                m_reward.Show();

                return true;
            }

            Console.trace("Reward based video ad is not ready yet");

            if (callback != null)
            {
                callback(eAdsShowResult.Result, eAdsPlayResult.PlayError);
            }

            return false;
        }

        public override void request()
        {
            base.request();

            // Loads on the shared instance with this unit's id.
            m_reward.LoadAd(createAdRequest(), unitId);
        }

        public override bool isLoaded()
        {
            if (m_reward == null)
            {
                return false;
            }

            // Readiness comes from the SDK, not from a local flag.
            return m_reward.IsLoaded();
        }

        public void HandleRewardLoaded(object sender, EventArgs args)
        {
            Console.trace("HandleRewardLoaded event received");
        }

        public void HandleRewardFailedToLoad(object sender, AdFailedToLoadEventArgs args)
        {
            Console.trace("HandleRewardFailedToLoad event received with message: " + args.Message);

            // A load failure reports PlayError to a pending callback but neither clears it nor
            // requests again.
            if (m_callback != null)
            {
                m_callback(eAdsShowResult.Result, eAdsPlayResult.PlayError);
            }
        }
            
        public void HandleRewardOpened(object sender, EventArgs args)
        {
            Console.trace("HandleRewardOpened event received");
        }

        public void HandleRewardStarted(object sender, EventArgs args)
        {
            Console.trace("HandleRewardStarted event received");
        }

        public void HandleRewardClosed(object sender, EventArgs args)
        {
            Console.trace("HandleRewardClosed event received");

            m_isClosed = true;
            // Result handling is left to Update; this handler only raises the flags.
            MonoSingleton<GameAdsManager>.instance.isClosed = false;
        }

        public void Update()
        {
            if (m_isClosed == true)
            {
                m_isClosed = false;

                MonoSingleton<GameAdsManager>.instance.isClosed = true;

                if (m_callback != null)
                {
                    // For example, if HandleRewardRewarded fired before the close the result is
                    // Play. Closing before the reward gives PlayHalf, which GameAdsManager turns
                    // into false and a toast.
                    eAdsPlayResult playResult = (m_isRecivedReward == true) ? eAdsPlayResult.Play : eAdsPlayResult.PlayHalf;

                    m_callback(eAdsShowResult.Result, playResult);

                    m_callback = null;
                }

                // The flag is cleared and the next video loaded after every close, with or without
                // a show callback, so the next show starts with no reward.
                m_isRecivedReward = false;

                request();
            }
        }

        public void HandleRewardRewarded(object sender, Reward args)
        {
            // The reward may arrive before the close; Update reads this flag when it handles the
            // close.
            m_isRecivedReward = true;

            Console.trace("HandleRewardBasedVideoRewarded event received for {0}, type {1}", args.Amount, args.Type);
        }

        public void HandleRewardLeftApplication(object sender, EventArgs args)
        {
            Console.trace("HandleRewardBasedVideoLeftApplication event received");
        }
    }
}
