using System;

/// <summary>
/// One timer of the scheduler: it runs from StartTime for its duration, on the device clock.
/// </summary>
public class ScheduleWork
{
    int m_id;
    DateTime m_startTime;
    TimeSpan m_duration;
    Action<int> m_onEnd;
    bool m_isEnd;

    public ScheduleWork(int id, DateTime startTime, TimeSpan duration, Action<int> onEnd)
    {
        m_id = id;
        m_startTime = startTime;
        m_duration = duration;
        m_onEnd = onEnd;
    }

    public int Id
    {
        get { return m_id; }
    }

    public DateTime StartTime
    {
        get { return m_startTime; }
    }

    public DateTime EndTime
    {
        get { return m_startTime + m_duration; }
    }

    public bool IsEnd
    {
        get { return m_isEnd; }
    }

    /// <summary>
    /// Time left until the end, never below zero.
    /// </summary>
    public TimeSpan RemainingTime
    {
        get
        {
            TimeSpan remain = EndTime - DateTime.Now;

            return (remain < TimeSpan.Zero) ? TimeSpan.Zero : remain;
        }
    }

    /// <summary>
    /// Elapsed share of the duration, 0 at the start and 1 at the end.
    /// </summary>
    public float Evaluate
    {
        get
        {
            if (m_duration <= TimeSpan.Zero)
            {
                return 1f;
            }

            double rate = (DateTime.Now - m_startTime).TotalSeconds / m_duration.TotalSeconds;

            return (float)Math.Max(0.0, Math.Min(1.0, rate));
        }
    }

    /// <summary>
    /// Marks the work ended once its end time has passed; true the first time that happens.
    /// </summary>
    public bool checkEnd(DateTime now)
    {
        if (m_isEnd == false && EndTime <= now)
        {
            m_isEnd = true;

            return true;
        }

        return false;
    }

    public void callEnd(int result)
    {
        if (m_onEnd != null)
        {
            m_onEnd(result);
        }
    }
}
