/*
 * Wraps an Audience Network rewarded video as an ad unit. createAdRequest builds a new
 * RewardedVideoAd, registers it on this game object, attaches the delegates and starts loading.
 * The delegates only set flags. A close sets m_isClosed, and Update then reports Play or PlayHalf
 * to the stored callback, disposes the ad and requests the next one. GameAdsManager.isClosed is
 * set false on close and back to true once Update has handled it.
 */
using System;

using AudienceNetwork;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine;
using NLib;
using Debug = UnityEngine.Debug;

public class AdFacebookReward : AdFacebook
{
    /// <summary>
    /// Rebuilt on every createAdRequest; Update and OnDestroy dispose it.
    /// </summary>
    RewardedVideoAd m_rewardedVideoAd;

    /// <summary>
    /// Set by the completion delegate, then read and cleared in Update to choose Play or PlayHalf.
    /// </summary>
    private bool m_isRecivedReward = false;
    private bool m_isLoaded = false;
    /// <summary>
    /// Guards against overlapping loads; it is cleared on load, on load failure, on activity
    /// destroyed and in Update after a close.
    /// </summary>
    private bool m_isLoading = false;
    /// <summary>
    /// Set by the close delegate and consumed in Update, which turns the close into the callback
    /// and a new request.
    /// </summary>
    private bool m_isClosed = false;

    public bool isLoading
    {
        get { return m_isLoading; }
    }

    protected void createAdRequest()
    {
        // A request made while one is in flight is dropped, so no second ad object is created
        // before the first load resolves.
        if (m_isLoading == true)
        {
            return;
        }

        m_isLoaded = false;
        m_isLoading = true;

        // Create the rewarded video unit with a placement ID (generate your own on the Facebook app settings).
        // Use different ID for each ad placement in your game.
        m_rewardedVideoAd = new RewardedVideoAd(unitId);
        // Register the ad and attach triggers
        m_rewardedVideoAd.Register(gameObject);

        // Set delegates to get notified on changes or when the user interact with the ad.

        m_rewardedVideoAd.RewardedVideoAdDidLoad = delegate ()
        {
            Debug.Log("RewardedVideo ad loaded.");

            m_isLoaded = true;
            m_isLoading = false;
        };

        // A load failure reports PlayError to any pending show callback but leaves m_callback set
        // and m_isLoaded false.
        m_rewardedVideoAd.RewardedVideoAdDidFailWithError = delegate (string error)
        {
            Debug.Log("RewardedVideo ad failed to load with error: " + error);

            m_isLoading = false;

            if (m_callback != null)
            {
                m_callback(eAdsShowResult.Result, eAdsPlayResult.PlayError);
            }
        };

        m_rewardedVideoAd.RewardedVideoAdWillLogImpression = delegate ()
        {
            Debug.Log("RewardedVideo ad logged impression.");
        };

        m_rewardedVideoAd.RewardedVideoAdDidClick = delegate ()
        {
            Debug.Log("RewardedVideo ad clicked.");
        };

        m_rewardedVideoAd.RewardedVideoAdComplete = delegate ()
        {
            Debug.Log("Sent after the FBRewardedVideoAd object has finished playing the video successfully");

            m_isRecivedReward = true;
        };

        m_rewardedVideoAd.RewardedVideoAdDidClose = delegate ()
        {
            Debug.Log("Rewarded video ad did close.");

            m_isClosed = true;

            MonoSingleton<GameAdsManager>.instance.isClosed = false;
        };

        // Not essential, but example APIs for S2S verification

        m_rewardedVideoAd.RewardedVideoAdDidSucceed = delegate ()
        {
            Debug.Log("Rewarded video ad validated by server");
        };

        m_rewardedVideoAd.RewardedVideoAdDidFail = delegate ()
        {
            Debug.Log("Rewarded video ad not validated, or no response from server");
        };

        // Clearing the loading flag lets a later request build a new ad.
        m_rewardedVideoAd.rewardedVideoAdActivityDestroyed = delegate ()
        {
            m_isLoading = false;
        };

        // Initiate the request to load the ad.
        m_rewardedVideoAd.LoadAd();
    }

    void Update()
    {
        // Close handling runs here, not in the close delegate; the delegate only raises the flag.
        if (m_isClosed == true)
        {
            m_isClosed = false;
            m_isLoading = false;

            MonoSingleton<GameAdsManager>.instance.isClosed = true;

            if (m_callback != null)
            {
                // For example, a video closed after RewardedVideoAdComplete fired gives Play, and
                // one closed before it gives PlayHalf.
                eAdsPlayResult playResult = (m_isRecivedReward == true) ? eAdsPlayResult.Play : eAdsPlayResult.PlayHalf;

                m_callback(eAdsShowResult.Result, playResult);
            }

            if (m_rewardedVideoAd != null)
            {
                m_rewardedVideoAd.Dispose();
            }

            // The reward flag is reset so the next ad starts without a reward, and the callback is
            // dropped so a later failure delegate does not reach this show.
            m_isRecivedReward = false;
            m_callback = null;

            // m_isLoading was cleared above, so this reload is not skipped by the guard in
            // createAdRequest.
            request();
        }
    }

    public override bool show(Action<NLib.eAdsShowResult, NLib.eAdsPlayResult> callback)
    {
        if (isLoaded())
        {
            base.show(callback);

            m_rewardedVideoAd.Show();

            // Cleared so that a second show before the next load finishes fails with PlayError.
            m_isLoaded = false;

            return true;
        }

        NLib.Console.trace("Reward based video ad is not ready yet");

        // When the ad is not ready, the callback gets PlayError at once and no request is started.
        if (callback != null)
        {
            callback(eAdsShowResult.Result, eAdsPlayResult.PlayError);
        }

        return false;
    }

    public override bool isLoaded()
    {
        // Before the first request there is no ad object, so this reports not loaded.
        if (m_rewardedVideoAd == null)
        {
            return false;
        }

        return m_isLoaded;
    }

    public override void request()
    {
        base.request();

        createAdRequest();
    }

    void OnDestroy()
    {
        if (m_rewardedVideoAd != null)
        {
            m_rewardedVideoAd.Dispose();
        }

        Debug.Log("RewardedVideoAdTest was destroyed!");
    }
}
