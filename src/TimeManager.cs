/*
 * Game-wide time source with its own scale. Update measures the real time between frames once
 * initailize has run, and updateDelta and fixedDelta multiply their base deltas by the current
 * scale. Pausing the application sets the scale to 0, and resuming restores the last value set
 * through timeScale.
 */
using UnityEngine;
using NLib;

public class TimeManager : MonoSingleton<TimeManager>
{
    float m_updateDelta;
    float m_prevRealTime;

    bool m_isInitialized;
    public void initailize()
    {
        m_isInitialized = true;
        m_prevRealTime = Time.realtimeSinceStartup;
    }

    void Update()
    {
        if (m_isInitialized == true)
        {
            m_updateDelta = Time.realtimeSinceStartup - m_prevRealTime;
            m_prevRealTime = Time.realtimeSinceStartup;
        }
        else
            m_prevRealTime = Time.realtimeSinceStartup;
    }

    void OnApplicationPause(bool pause)
    {
        if (pause == true)
        {
            m_timeScale = 0;
        }
        else
        {
            m_timeScale = m_tempTimeScale;
            // Resetting the previous time on resume keeps the time spent paused out of the next
            // delta; otherwise a 30 second pause would show up as one 30 second frame.
            m_prevRealTime = Time.realtimeSinceStartup;
        }
    }

    /// <summary>
    /// Holds the last value set through timeScale so that a resume can restore it: set 0.5, pause
    /// and the scale is 0, resume and it is 0.5 again.
    /// </summary>
    float m_tempTimeScale = 1f;
    float m_timeScale = 1f;
    public float timeScale
    {
        get { return m_timeScale; }
        set
        {
            m_timeScale = value;
            m_tempTimeScale = value;
        }
    }

    public float fixedDelta
    {
        get { return Time.fixedDeltaTime * m_timeScale; }
    }

    public float updateDelta
    {
        get { return m_updateDelta * m_timeScale; }
    }
}
