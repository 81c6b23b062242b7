using System;
using UnityEngine;

namespace NLib
{
    /// <summary>
    /// One ad placement of one network (a component on the ads manager). Subclasses load and show
    /// the ad; show keeps the callback that reports how it ended.
    /// </summary>
    public class AdsUnit : MonoBehaviour
    {
        /// <summary>
        /// Unit column of the ads id table.
        /// </summary>
        public enum eUnit
        {
            Globals = 0,
            Banner = 1,
            Interstitial = 2,
            Reward = 3,
        }

        /// <summary>
        /// Network column of the ads id table.
        /// </summary>
        public enum eCom
        {
            AdMob = 0,
            FacebookBidding = 1,
        }

        protected Action<eAdsShowResult, eAdsPlayResult> m_callback;

        string m_unitId;

        public string unitId
        {
            get { return m_unitId; }
        }

        public virtual eUnit unitType
        {
            get { return eUnit.Globals; }
        }

        public virtual eCom comType
        {
            get { return eCom.AdMob; }
        }

        public virtual void initialize(int _uuid, string _appId, string _unitId)
        {
            m_unitId = _unitId;
        }

        /// <summary>
        /// Starts loading an ad (the subclass does the loading).
        /// </summary>
        public virtual void request()
        {
            Console.trace("Ads request {0} {1} {2}", comType, unitType, m_unitId);
        }

        public virtual bool show(Action<eAdsShowResult, eAdsPlayResult> callback)
        {
            m_callback = callback;

            return true;
        }

        public virtual void hide()
        {
        }

        public virtual bool isLoaded()
        {
            return false;
        }
    }
}
