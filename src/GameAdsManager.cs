/*
 * Sets up the ad units and runs every ad show. initialize starts the AdMob SDK with the app id
 * from the AdsId table. It then creates one package each for interstitial, reward and banner at
 * unit index 0, adding the units whose rows exist. Callers use showAds(eAdsSystem), where
 * GameAdsSystem applies the AdsSystem table row and routes to showInterstitial or showReward.
 * These map the unit index to a package id and call the base show with a callback that turns the
 * results into a bool, restores sound and may open a toast. m_isShowing lets only one show run at
 * a time.
 */
using UnityEngine;
using NLib;
using System;
using System.Collections.Generic;
using GoogleMobileAds.Api;
using UnityEngine.SocialPlatforms;
using UnityEngine.iOS;

public class GameAdsManager : AdsManager<GameAdsManager>
{
    /// <summary>
    /// Unit id returned by addUnit for the banner; it keeps its default when the table has no
    /// banner row.
    /// </summary>
    private int m_bannerUuid;

    /// <summary>
    /// Written by the ad units: false when an ad closes, and true again once their Update has
    /// delivered the result.
    /// </summary>
    private bool m_isClosed = true;
    /// <summary>
    /// True from the start of a show until its callback finishes; any other show is refused
    /// meanwhile.
    /// </summary>
    private bool m_isShowing = false;

    private GameAdsSystem m_gameAdsSystem = new GameAdsSystem();

    /// <summary>
    /// Maps an ad unit index to the package index from addPackage; initialize fills only index 0.
    /// </summary>
    private Dictionary<int, int> m_interstitialPkgIds = new Dictionary<int, int>();
    private Dictionary<int, int> m_rewardPkgIds = new Dictionary<int, int>();

    public bool isClosed
    {
        get { return m_isClosed; }

        set
        {
            m_isClosed = value;

            NLib.Console.trace("Ads Close : " + m_isClosed);
        }
    }

    /// <summary>
    /// Wraps the base field m_isNoAds; the setter only stores it, whereas noAds also hides the
    /// banner and updates the user record.
    /// </summary>
    public bool isNoAds
    {
        get { return m_isNoAds; }

        set
        {
            m_isNoAds = value;
        }
    }

    public bool isShowing
    {
        get { return m_isShowing; }
    }

    public override void initialize(bool isNoAds)
    {
        base.initialize(isNoAds);

        // getDevice returns Android, so every table lookup uses Android rows.
        eDevice device = getDevice();

        AdsIdTable adsIdTable = NonMonoSingleton<GameTableManager>.instance.getTable<AdsIdTable>((int)eTable.AdsId);

        // The SDK is initialised before any AdMob unit is created.
        MobileAds.Initialize(adsIdTable.getAppId(AdsUnit.eCom.AdMob, device));

        initInterstitial(device, 0, adsIdTable);
        initReward(device, 0, adsIdTable);
        initBanner(isNoAds, device, adsIdTable);

        m_gameAdsSystem.initialize();
    }

    private void initBanner(bool isNoAds, eDevice device, AdsIdTable adsIdTable)
    {
        int pkgIdx = addPackage<AdsPackage>();

        AdsIdRow adsRow = adsIdTable.findRow(AdsUnit.eCom.AdMob, device, AdsUnit.eUnit.Banner, 0);

        if (adsRow != null)
        {
            m_bannerUuid = addUnit<AdMobBanner>(pkgIdx, adsRow.appId, adsRow.unitId);
        }

        // With no-ads on, the banner unit is still added but never loaded.
        if (isNoAds == false)
        {
            request(m_bannerUuid);
        }
    }

    private void initInterstitial(eDevice device, int unitIndex, AdsIdTable adsIdTable)
    {
        int pkgIdx = addPackage<AdsPackage>();

        // Dictionary.Add throws if the same unit index is set up twice.
        m_interstitialPkgIds.Add(unitIndex, pkgIdx);

        AdsIdRow adsRow = adsIdTable.findRow(AdsUnit.eCom.AdMob, device, AdsUnit.eUnit.Interstitial, unitIndex);

        if (adsRow != null)
        {
            // No request here; AdMobInterstitial.initialize starts its own load.
            addUnit<AdMobInterstitial>(pkgIdx, adsRow.appId, adsRow.unitId);
        }
    }

    private void initReward(eDevice device, int unitIndex, AdsIdTable adsIdTable)
    {
        int pkgIdx = addPackage<AdsPackage>();

        m_rewardPkgIds.Add(unitIndex, pkgIdx);

        // AdMob Reward
        AdsIdRow adsRowAdmob = adsIdTable.findRow(AdsUnit.eCom.AdMob, device, AdsUnit.eUnit.Reward, unitIndex);

        if (adsRowAdmob != null)
        {
            addUnit<AdMobReward>(pkgIdx, adsRowAdmob.appId, adsRowAdmob.unitId);
        }

        // Facebook
        AdsIdRow adsRowFacebook = adsIdTable.findRow(AdsUnit.eCom.FacebookBidding, device, AdsUnit.eUnit.Reward, unitIndex);

        if (adsRowFacebook != null)
        {
            // AdFacebookReward does not load in its initialize, so the id returned by addUnit is
            // requested right away.
            request(addUnit<AdFacebookReward>(pkgIdx, adsRowFacebook.appId, adsRowFacebook.unitId));
        }
    }

    public void showBanner()
    {
        // All banner calls do nothing while isNoAds is set.
        if (isNoAds == true)
        {
            return;
        }

        AdMobBanner adMobBanner = getUnit(m_bannerUuid) as AdMobBanner;

        // The show callback is an empty lambda; banners report no result.
        adMobBanner.show((show, result)=> { return;});
    }

    public void hideBanner()
    {
        if (isNoAds == true)
        {
            return;
        }

        AdMobBanner adMobBanner = getUnit(m_bannerUuid) as AdMobBanner;

        adMobBanner.hide();
    }

    public void setBannerPosition(AdPosition position)
    {
        if (isNoAds == true)
        {
            return;
        }

        AdMobBanner adMobBanner = getUnit(m_bannerUuid) as AdMobBanner;

        adMobBanner.setBannerPosition(position);
    }

    public void showAds(eAdsSystem type, Action<bool> callback)
    {
        // GameAdsSystem checks the table rules before the per-type show.
        m_gameAdsSystem.showAds(type, this, callback);
    }

    public void showInterstitial(int unitIndex, Action<bool> callback)
    {
        showAds(m_interstitialPkgIds, unitIndex, false, callback);
    }

    public void showReward(int unitIndex, Action<bool> callback)
    {
        showAds(m_rewardPkgIds, unitIndex, true, callback);
    }

    /// <summary>
    /// Returns -1 for an unknown index, and showAds treats any negative id as not configured.
    /// </summary>
    private int getPkgId(Dictionary<int, int> pkgIds, int unitIndex)
    {
        int pkgId;

        if (pkgIds.TryGetValue(unitIndex, out pkgId) == true)
        {
            return pkgId;
        }

        return -1;
    }

    private void showAds(Dictionary<int, int> pkgIds, int unitIndex, bool isReward, Action<bool> callback)
    {
        // Every early exit below calls callback(false) and leaves m_isShowing unchanged.
        int pkgId = getPkgId(pkgIds, unitIndex);

        if (0 > pkgId)
        {
            if (callback != null)
            {
                callback(false);
            }

            return;
        }

        if (m_isShowing == true)
        {
            if (callback != null)
            {
                callback(false);
            }

            return;
        }

        // Interstitials need a reachable network here; rewards skip this check, and a NotConnect
        // result later opens a toast instead.
        if (isReward == false && SystemHelper.isInternetReachable() == false)
        {
            if (callback != null)
            {
                callback(false);
            }

            return;
        }

        // Set before the show starts, so any showAds call made before the callback runs is
        // refused.
        m_isShowing = true;

        // A loading indicator with one item runs during the ad; the callback marks the item done.
        GameLoadingContainer loadingContainer = new GameLoadingContainer();

        GameLoadingItem lodingItem = new GameLoadingItem();

        loadingContainer.add(lodingItem);
        loadingContainer.start();

        // All sound is paused for the ad and resumed first thing in the callback.
        MonoSingleton<SoundManager>.instance.pauseAll();

        show(pkgId, (showResult, playResult) =>
        {
            NLib.Console.trace("Run Ads Callback");

            lodingItem.done(null);

            // Only Result with Play yields true. For example, a reward closed early gives Result
            // with PlayHalf, so the caller gets false and a MsgAdsNoStop toast.
            bool returnValue = false;

            MonoSingleton<SoundManager>.instance.unPauseAll();

            // The toast is kept in an action so it opens after the caller's callback;
            // interstitials never set one.
            Action action = null;

            if (showResult == eAdsShowResult.Result)
            {
                if (playResult == eAdsPlayResult.Play)
                {
                    returnValue = true;
                }
                else if (playResult == eAdsPlayResult.PlayHalf)
                {
                    if (isReward == true)
                    {
                        action = () =>
                        {
                            MonoSingleton<GameUIManager>.instance.openToastWindow(StringHelper.get(eString.MsgAdsNoStop), null, 1f);
                        };
                    }
                }
                else if (playResult == eAdsPlayResult.PlayError)
                {
                    if (isReward == true)
                    {
                        action = () =>
                        {
                            MonoSingleton<GameUIManager>.instance.openToastWindow(StringHelper.get(eString.MsgAdsLoading), null, 1f);
                        };
                    }
                }
            }
            else if (showResult == eAdsShowResult.NotConnect)
            {
                if (isReward == true)
                {
                    action = () =>
                    {
                        MonoSingleton<GameUIManager>.instance.openToastWindow(StringHelper.get(eString.MsgNotConnectNetWork), null, 1f);
                    };
                }
            }
            else if (showResult == eAdsShowResult.NotLoaded)
            {
                if (isReward == true)
                {
                    action = () =>
                    {
                        MonoSingleton<GameUIManager>.instance.openToastWindow(StringHelper.get(eString.MsgAdsLoading), null, 1f);
                    };
                }
            }

            if (callback != null)
            {
                callback(returnValue);
            }

            if (action != null)
            {
                action();
            }

            // Cleared last, after the callback and toast, so a show started from inside the
            // callback is refused.
            m_isShowing = false;

            return;
        });
    }

    /// <summary>
    /// Fixed to Android; no runtime platform check is made.
    /// </summary>
    private eDevice getDevice()
    {
        return eDevice.Android;
    }

    /// <summary>
    /// Stores no-ads on the manager and on the user record, then hides the banner if it exists.
    /// </summary>
    public void noAds()
    {
		m_isNoAds = true;

		NonMonoSingleton<User>.instance.userInfo.isNoAds = true;

		AdMobBanner adMobBanner = getUnit(m_bannerUuid) as AdMobBanner;

        if (null != adMobBanner)
        {
            adMobBanner.hide();
        }
    }

	/// <summary>
	/// Searches the values, which are package ids, not the unit indexes used as keys.
	/// </summary>
	public bool containRewardPkgId(int pkgId)
	{
		return m_rewardPkgIds.ContainsValue(pkgId);
	}

	public bool containInterstitialPkgId(int pkgId)
	{
		return m_interstitialPkgIds.ContainsValue(pkgId);
	}
}

/// <summary>
/// Applies the AdsSystem table row for an ad type before showing; the constructor and initialize do
/// nothing.
/// </summary>
public class GameAdsSystem
{
    public GameAdsSystem()
    {

    }

    public void initialize()
    {

    }

    public void showAds(eAdsSystem type, GameAdsManager adsMgr, Action<bool> callback)
    {
        AdsSystemRow row = NonMonoSingleton<GameTableManager>.instance.getRow<AdsSystemRow>((int)eTable.AdsSystem, (int)type);

        // An inactive row refuses the show with false.
        if (row.active == false)
        {
            if (callback != null)
            {
                callback(false);
            }

            return;
        }

        // No-ads only blocks rows flagged isAffectNoAds, so a row with the flag off still shows
        // while no-ads is on.
        if (row.isAffectNoAds == true && adsMgr.isNoAds == true)
        {
            if (callback != null)
            {
                callback(false);
            }

            return;
        }

        // Globals and Banner rows cannot be shown through this path and report false.
        if (row.adsUnit == AdsUnit.eUnit.Globals)
        {
            if (callback != null)
            {
                callback(false);
            }
        }
        else if (row.adsUnit == AdsUnit.eUnit.Banner)
        {
            if (callback != null)
            {
                callback(false);
            }
        }
        else if (row.adsUnit == AdsUnit.eUnit.Interstitial)
        {
            // adsUnitIndex is the key into the package maps; an index not set up in initialize
            // fails through getPkgId with false.
            adsMgr.showInterstitial(row.adsUnitIndex, callback);
        }
        else if (row.adsUnit == AdsUnit.eUnit.Reward)
        {
            adsMgr.showReward(row.adsUnitIndex, callback);
        }
    }
}
