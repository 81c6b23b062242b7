/*
 * Looks up ad id rows by a linear scan over every row the table holds. Each lookup returns the
 * first match in enumeration order, or null when no row matches.
 */
using NLib;

public class AdsIdTable : Table<AdsIdRow>
{
    public AdsIdRow findRow(AdsUnit.eCom com, eDevice device, AdsUnit.eUnit unit, int unitIndex)
    {
        var it = getEnumerator();

        while (it.MoveNext())
        {
            AdsIdRow row = it.Current.Value as AdsIdRow;

            if (row.com == com && row.device == device && row.unit == unit && row.unitIndex == unitIndex)
            {
                return row;
            }
        }

        return null;
    }

    /// <summary>
    /// Matches on company and device only, so when several units share them the first row's app id
    /// is returned.
    /// </summary>
    public string getAppId(AdsUnit.eCom com, eDevice device)
    {
        var it = getEnumerator();

        while (it.MoveNext())
        {
            AdsIdRow row = it.Current.Value as AdsIdRow;

            if (row.com == com && row.device == device)
            {
                return row.appId;
            }
        }

        return null;
    }
}
