using System;
using System.Collections.Generic;
using UnityEngine;

namespace NLib
{
    /// <summary>
    /// Ad packages (by index) holding ad units (by uuid). The units are components on the
    /// manager's object.
    /// </summary>
    public class AdsManager<T> : MonoSingleton<T> where T : MonoBehaviour
    {
        protected bool m_isNoAds;

        List<AdsPackage> m_packages = new List<AdsPackage>();
        Dictionary<int, AdsUnit> m_units = new Dictionary<int, AdsUnit>();
        int m_lastUuid;

        public virtual void initialize(bool isNoAds)
        {
            m_isNoAds = isNoAds;
        }

        /// <summary>
        /// Returns the index of the new package.
        /// </summary>
        public int addPackage<P>() where P : AdsPackage, new()
        {
            m_packages.Add(new P());

            return m_packages.Count - 1;
        }

        /// <summary>
        /// Adds a unit to the package, initializes it and returns its uuid (from 1).
        /// </summary>
        public int addUnit<U>(int pkgIdx, string appId, string unitId) where U : AdsUnit
        {
            U unit = gameObject.AddComponent<U>();
            int uuid = ++m_lastUuid;

            m_units.Add(uuid, unit);
            m_packages[pkgIdx].add(unit);

            unit.initialize(uuid, appId, unitId);

            return uuid;
        }

        public AdsUnit getUnit(int uuid)
        {
            AdsUnit unit;

            return m_units.TryGetValue(uuid, out unit) ? unit : null;
        }

        public void request(int uuid)
        {
            AdsUnit unit = getUnit(uuid);

            if (unit != null)
            {
                unit.request();
            }
        }

        /// <summary>
        /// Shows the first loaded unit of the package. Offline: NotConnect; nothing loaded:
        /// NotLoaded; otherwise the unit reports how the ad ended.
        /// </summary>
        public void show(int pkgIdx, Action<eAdsShowResult, eAdsPlayResult> callback)
        {
            if (SystemHelper.isInternetReachable() == false)
            {
                report(callback, eAdsShowResult.NotConnect);
                return;
            }

            AdsUnit unit = (0 <= pkgIdx && pkgIdx < m_packages.Count) ? m_packages[pkgIdx].getLoadedUnit() : null;

            if (unit == null)
            {
                report(callback, eAdsShowResult.NotLoaded);
                return;
            }

            unit.show(callback);
        }

        static void report(Action<eAdsShowResult, eAdsPlayResult> callback, eAdsShowResult result)
        {
            if (callback != null)
            {
                callback(result, eAdsPlayResult.PlayError);
            }
        }
    }
}
