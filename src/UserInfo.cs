/*
 * Holds player settings and counters. The sound, vibration, review, ad and cartoon flags and the
 * caught-fish count are saved, while the aquarium, player position, day evaluation and
 * auto-properties live only in memory. The sound setters also push the new state to the sound
 * manager, and each saving setter writes all saved fields at once.
 */
using UnityEngine;
using NLib;

public class UserInfo
{
    private bool m_isActiveBgm;
    private bool m_isActiveSE;
    private bool m_isActiveVibration;
    private bool m_isAskReview;
    private bool m_isNoAds;
    private bool m_isShowCartoon;
    private int m_curAquariumId;
    private float m_curPlayerPosX;
    private float m_curDayEvaluate;
    private long m_caughtFishCount = 0;

    public bool isActiveBgm
    {
        get { return m_isActiveBgm; }
        set
        {
            m_isActiveBgm = value; 
            MonoSingleton<SoundManager>.instance.setActiveBgm(m_isActiveBgm);
            saveData ();
        }
    }

    public bool isActiveSE
    {
        get { return m_isActiveSE; }
        set
        { 
            m_isActiveSE = value; 
            MonoSingleton<SoundManager>.instance.setActiveSE(m_isActiveSE);
            saveData ();
        }
    }

    public bool isActiveVibration
    {
        get { return m_isActiveVibration; }
        set { m_isActiveVibration = value; saveData (); }
    }
        
    public bool isAskReview 
    {
        get { return m_isAskReview; }
        set { m_isAskReview = value; saveData (); }
    }

    public bool isShowCartoon
    {
        get { return m_isShowCartoon; }
        set { m_isShowCartoon = value; saveData (); }
    }

    public bool isNoAds 
    {
        get { return m_isNoAds; }
        set { m_isNoAds = value; saveData (); }
    }

    /// <summary>
    /// Not written by saveData or read by setData; only initialize gives it a default.
    /// </summary>
    public int curAquariumId
    {
        get { return m_curAquariumId; }
        set {
            m_curAquariumId = value;
        }
    }

    /// <summary>
    /// Like curAquariumId, this and curDayEvaluate change only in memory and trigger no save.
    /// </summary>
    public float curPlayerPosX
    {
        get { return m_curPlayerPosX; }
        set
        { 
            m_curPlayerPosX = value;
        }
    }

    public float curDayEvaluate
    {
        get { return m_curDayEvaluate; }
        set { 
            m_curDayEvaluate = value;
        }
    }

    /// <summary>
    /// These auto-properties have no backing save, so they start at their type defaults.
    /// </summary>
    public int curSummonId
    {
        get;
        set;
    }

    public int fishingSuccessCount
    {
        get;
        set;
    }

    public bool fishingFailedByPower
    {
        get;
        set;
    }

    public int fishingFailedCountByPower
    {
        get;
        set;
    }

    public bool fishingFailed
    {
        get;
        set;
    }

    public bool isShowedMoveGuide
    {
        get;
        set;
    }

    public long caughtFishCount
    {
        get { return m_caughtFishCount; }
    }

    /// <summary>
    /// Sets defaults without saving and without telling the sound manager; setData overrides them
    /// when saved data exists.
    /// </summary>
    public void initialize ()
    {
        m_curAquariumId = 1;
        m_isActiveBgm = true;
        m_isActiveSE = true;
        m_isActiveVibration = true;
    }

    public void addCaughtFishCount()
    {
        // long 최대값 예외처리.
        if(m_caughtFishCount == long.MaxValue)
            return;

        ++m_caughtFishCount;

        // Each catch sends the new total to the leaderboard and analytics before saving.
        MonoSingleton<GameSocialManager>.instance.setLeaderboard(m_caughtFishCount);
        FirebaseAnalytics.setUserPropertyCaughtFish(m_caughtFishCount);

        saveData ();
    }

    public void setData (SerializeData data)
    {
        if (data == null)
            return;

        // Assigns fields directly so loading does not save through the setters, so the sound
        // manager is updated explicitly here.
        UserInfoData.Data userInfoData = data as UserInfoData.Data;
        m_isActiveBgm = userInfoData.isActiveBgm;
        m_isActiveSE = userInfoData.isActiveSE;
        m_isActiveVibration = userInfoData.isActiveVibration;
        MonoSingleton<SoundManager>.instance.setActiveBgm(m_isActiveBgm);
        MonoSingleton<SoundManager>.instance.setActiveSE(m_isActiveSE);
        m_isAskReview = userInfoData.isAskReview;
        m_isNoAds = userInfoData.isNoAds;
        m_caughtFishCount = userInfoData.caughtFishCount;
        m_isShowCartoon = userInfoData.isShowCartoon;
    }

    public void saveData ()
    {
        UserInfoData.Data userInfoData = new UserInfoData.Data();
        userInfoData.isActiveBgm = m_isActiveBgm;
        userInfoData.isActiveSE = m_isActiveSE;
        userInfoData.isAskReview = m_isAskReview;
        userInfoData.isNoAds = m_isNoAds;
        userInfoData.caughtFishCount = m_caughtFishCount;
        userInfoData.isShowCartoon = m_isShowCartoon;
        userInfoData.isActiveVibration = m_isActiveVibration;

        UserDataSerializer userDataSerializer = new UserDataSerializer ();
        userDataSerializer.setData<UserInfoData, UserInfoData.Data>(eUserDataKey.Info, userInfoData);
    }
}
