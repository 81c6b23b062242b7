/*
 * Formats TimeSpans and second counts as clock-style strings; the largest unit comes from the
 * truncated total, so it can run past its usual range.
 */
using UnityEngine;
using System;
using NLib;

public class TimeHelper
{
    public static string timeSpan_DDHH( TimeSpan time )
    {
        // Days appear only when there is more than one day: 1.5 days gives "1 D 12 H", while 20
        // hours gives "20 H".
        return ( 1f < time.TotalDays ) ? ( ( int )time.TotalDays ) + " D " + time.Hours + " H" : time.Hours + " H";
    }

    public static string timeSpan_HHMMSS( TimeSpan time )
    {
        // Hours are not wrapped at 24, so 26 h 5 m 9 s gives "26:05:09".
        return ( int )time.TotalHours + ":" + time.Minutes.ToString ().PadLeft ( 2 , '0' ) + ":" + time.Seconds.ToString ().PadLeft ( 2 , '0' );
    }

    public static string timeSpan_HHMMSS( float timeSec )
    {
        // Anything under one second, including negative values, is shown as zero time.
        if ( timeSec < 1f )
            return "0:00:00";
        TimeSpan time = TimeSpan.FromSeconds ( timeSec );
        return ( int )time.TotalHours + ":" + time.Minutes.ToString ().PadLeft ( 2 , '0' ) + ":" + time.Seconds.ToString ().PadLeft ( 2 , '0' );
    }

    public static string timeSpan_HHMM( TimeSpan time )
    {
        return ( int )time.TotalHours + ":" + time.Minutes.ToString ().PadLeft ( 2 , '0' );
    }

    public static string timeSpan_HHMM( float timeSec )
    {
        if ( timeSec < 1f )
            return "0:00";
        TimeSpan time = TimeSpan.FromSeconds ( timeSec );
        return ( int )time.TotalHours + ":" + time.Minutes.ToString ().PadLeft ( 2 , '0' );
    }

    public static string timeSpan_MMSS( TimeSpan time )
    {
        return ( int )time.TotalMinutes + ":" + time.Seconds.ToString ().PadLeft ( 2 , '0' );
    }

    public static string timeSpan_MMSS( float timeSec )
    {
        // Non-finite input is caught here because TimeSpan.FromSeconds throws on NaN or infinity.
        if ( float.IsNaN ( timeSec ) || float.IsInfinity ( timeSec ) || timeSec < 1f )
            return "0:00";
        TimeSpan time = TimeSpan.FromSeconds ( timeSec );
        return ( int )time.TotalMinutes + ":" + time.Seconds.ToString ().PadLeft ( 2 , '0' );
    }

    public static string timeSpan_MMSS_00( float timeSec )
    {
        if ( float.IsNaN ( timeSec ) || float.IsInfinity ( timeSec ) || timeSec < 1f )
            return "00:00";
        TimeSpan time = TimeSpan.FromSeconds ( timeSec );
        // Minutes are padded to at least two digits but never cut, so 65 s gives "01:05" and 6000
        // s gives "100:00".
        return ( ( int )time.TotalMinutes ).ToString ().PadLeft ( 2 , '0' ) + ":" + time.Seconds.ToString ().PadLeft ( 2 , '0' );
    }
}
