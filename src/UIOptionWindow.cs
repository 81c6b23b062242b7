/*
 * Each toggle flips one flag on the shared UserInfo and then calls refresh, which redraws every
 * on/off pair from the current flags. Awake asserts that all six objects are wired in the
 * Inspector, so refresh can use them without null checks. Cloud save and load both go through the
 * Google platform object and report to onCloudResult.
 */
using NLib;
using UnityEngine;

/// <summary>
/// Options, opened from the top bar's gear (GameUIManager.openOptionWindow): music, sound and
/// vibration toggles (UserInfo applies and saves them), cloud save and load, achievements,
/// leaderboard and restoring purchases, each handed on to its manager.
/// </summary>
public class UIOptionWindow : UIGameWindow
{
    [SerializeField]
    private GameObject m_objBgmOn;
    [SerializeField]
    private GameObject m_objBgmOff;
    [SerializeField]
    private GameObject m_objSEOn;
    [SerializeField]
    private GameObject m_objSEOff;
    [SerializeField]
    private GameObject m_objVibrationOn;
    [SerializeField]
    private GameObject m_objVibrationOff;

    private void Awake()
    {
        Console.assert(m_objBgmOn != null);
        Console.assert(m_objBgmOff != null);
        Console.assert(m_objSEOn != null);
        Console.assert(m_objSEOff != null);
        Console.assert(m_objVibrationOn != null);
        Console.assert(m_objVibrationOff != null);
    }

    public override void initialize(UIWindowCreateData createData)
    {
        base.initialize(createData);

        // Without this call, the on/off objects would keep their serialized state until the first
        // toggle.
        refresh();
    }

    public override void refresh()
    {
        UserInfo userInfo = NonMonoSingleton<User>.instance.userInfo;

        // Each pair takes one flag and its negation, so after refresh exactly one object of every
        // pair is active.
        m_objBgmOn.SetActive(userInfo.isActiveBgm);
        m_objBgmOff.SetActive(!userInfo.isActiveBgm);
        m_objSEOn.SetActive(userInfo.isActiveSE);
        m_objSEOff.SetActive(!userInfo.isActiveSE);
        m_objVibrationOn.SetActive(userInfo.isActiveVibration);
        m_objVibrationOff.SetActive(!userInfo.isActiveVibration);
    }

    public void onBgm()
    {
        UserInfo userInfo = NonMonoSingleton<User>.instance.userInfo;
        userInfo.isActiveBgm = !userInfo.isActiveBgm;
        refresh();
    }

    public void onSE()
    {
        UserInfo userInfo = NonMonoSingleton<User>.instance.userInfo;
        userInfo.isActiveSE = !userInfo.isActiveSE;
        refresh();
    }

    public void onVibration()
    {
        UserInfo userInfo = NonMonoSingleton<User>.instance.userInfo;
        userInfo.isActiveVibration = !userInfo.isActiveVibration;
        refresh();
    }

    public void onCloudSave()
    {
        getGoogle().saveToCloud(onCloudResult);
    }

    public void onCloudLoad()
    {
        getGoogle().loadFromCloud(onCloudResult);
    }

    public void onAchievements()
    {
        MonoSingleton<GameSocialManager>.instance.showAchievementsUI();
    }

    public void onLeaderboard()
    {
        MonoSingleton<GameSocialManager>.instance.showLeaderboardUI();
    }

    public void onRestore()
    {
        // No completion callback is passed, so the window shows nothing once a restore finishes.
        MonoSingleton<InAppManager>.instance.RestorePurchases(null);
    }

    private GameSocialGoogle getGoogle()
    {
        // Looked up from the social manager on every call rather than cached in the window.
        return MonoSingleton<GameSocialManager>.instance.getPlatform<GameSocialGoogle>(SocialPlatform.ePlatform.GoogleGamePlay);
    }

    private void onCloudResult(eSocialResult result)
    {
        Console.trace("Cloud : {0}", result);

        // Every other result, Fail and NoCloudData included, is only traced, so the player sees no
        // message for them.
        if (result == eSocialResult.InternetReachable)
        {
            MonoSingleton<GameUIManager>.instance.openToastWindow(StringHelper.get(eString.MsgNotConnectNetWork));
        }
    }
}
