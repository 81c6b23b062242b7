/*
 * Static vibration entry points, most of them gated by the User singleton's
 * userInfo.isActiveVibration setting. triggerDefault calls Handheld.Vibrate without checking that
 * setting, and triggerVibrate calls MMVibrationManager.Vibrate only when it is on. The remaining
 * trigger methods return after the check and do nothing further either way.
 */
using MoreMountains.NiceVibrations;
using NLib;

public class VibrationManager
{
    public static void initialize() { }

    /// <summary>
    /// Vibrates even when the user has turned vibration off, since no setting is read.
    /// </summary>
    public static void triggerDefault()
    {
        UnityEngine.Handheld.Vibrate();
    }

    /// <summary>
    /// Returns before vibrating when the setting is off.
    /// </summary>
    public static void triggerVibrate()
    {
        if (false == NonMonoSingleton<User>.instance.userInfo.isActiveVibration)
            return;

        MMVibrationManager.Vibrate();
    }

    public static void triggerSelection()
    {
        if (false == NonMonoSingleton<User>.instance.userInfo.isActiveVibration)
            return;
    }

    public static void triggerSuccess()
    {
        if (false == NonMonoSingleton<User>.instance.userInfo.isActiveVibration)
            return;
    }
    public static void triggerWarning()
    {
        if (false == NonMonoSingleton<User>.instance.userInfo.isActiveVibration)
            return;
    }
    public static void triggerFailure()
    {
        if (false == NonMonoSingleton<User>.instance.userInfo.isActiveVibration)
            return;
    }
    public static void triggerLightImpact()
    {
        if (false == NonMonoSingleton<User>.instance.userInfo.isActiveVibration)
            return;
    }
    public static void triggerMediumImpact()
    {
        if (false == NonMonoSingleton<User>.instance.userInfo.isActiveVibration)
            return;
    }
    public static void triggerHeavyImpact()
    {
        if (false == NonMonoSingleton<User>.instance.userInfo.isActiveVibration)
            return;
    }
}
