using System.Collections.Generic;

namespace NLib
{
    /// <summary>
    /// Units that stand for one another: showing the package shows the first loaded one.
    /// </summary>
    public class AdsPackage
    {
        List<AdsUnit> m_units = new List<AdsUnit>();

        public void add(AdsUnit unit)
        {
            m_units.Add(unit);
        }

        /// <summary>
        /// The first unit with an ad ready, or null.
        /// </summary>
        public AdsUnit getLoadedUnit()
        {
            foreach (AdsUnit unit in m_units)
            {
                if (unit != null && unit.isLoaded())
                {
                    return unit;
                }
            }

            return null;
        }
    }
}
