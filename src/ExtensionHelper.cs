/*
 * Extension methods that format numbers with thousands separators and read or write just the x and
 * y of a Transform position.
 */
using UnityEngine;
using NLib;

public static class ExtensionHelper
{
    /// <summary>
    /// Standard "N" format depends on the current culture and shows two decimals by default, so
    /// 1234.5 becomes "1,234.50" under en-US.
    /// </summary>
    public const string strNumberFormat_0_N = "{0:N}";

    public static string doubleCommma( this double value )
    {
        return string.Format ( strNumberFormat_0_N , value );
    }
    public static string floatCommma( this float value )
    {
        return string.Format ( strNumberFormat_0_N , value );
    }
    public static string longComma( this long value )
    {
        // Custom pattern groups thousands and drops decimals: 1234567 gives "1,234,567", 0 gives
        // "0" and -1234 gives "-1,234".
        return value.ToString ( "#,##0" );
    }
    public static string intComma( this int value )
    {
        return value.ToString ( "#,##0" );
    }
    public static string shortComma( this short value )
    {
        return value.ToString ( "#,##0" );
    }

    public static void setPositionVec2( this Transform transform, Vector2 position )
    {
        // Works on a copy of the position so its z is kept; only x and y are replaced before it is
        // assigned back.
        Vector3 pos = transform.position;
        pos.x = position.x;
        pos.y = position.y;
        transform.position = pos;
    }

    public static void setLocalPositionVec2( this Transform transform, Vector2 position )
    {
        Vector3 pos = transform.localPosition;
        pos.x = position.x;
        pos.y = position.y;
        transform.localPosition = pos;
    }

    public static Vector2 getPositionVec2( this Transform transform )
    {
        // Assigning the Vector3 to a Vector2 drops z.
        Vector2 pos = transform.position;
        return pos;
    }

    public static Vector2 getLocalPositionVec2( this Transform transform )
    {
        Vector2 pos = transform.localPosition;
        return pos;
    }
}
