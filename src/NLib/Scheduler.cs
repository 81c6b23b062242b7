using System.Collections.Generic;

/// <summary>
/// The works of one category, by id.
/// </summary>
public class Scheduler
{
    Dictionary<int, ScheduleWork> m_works = new Dictionary<int, ScheduleWork>();

    public int GetScheduleWorkCount()
    {
        return m_works.Count;
    }

    public ScheduleWork getWork(int id)
    {
        ScheduleWork work;

        return m_works.TryGetValue(id, out work) ? work : null;
    }

    /// <summary>
    /// A new work replaces one with the same id.
    /// </summary>
    public void addWork(ScheduleWork work)
    {
        m_works[work.Id] = work;
    }

    /// <summary>
    /// Removes the work only if it is still the one kept under its id (its end callback may have
    /// made a new one).
    /// </summary>
    public void removeWork(ScheduleWork work)
    {
        if (getWork(work.Id) == work)
        {
            m_works.Remove(work.Id);
        }
    }

    public List<ScheduleWork> getWorks()
    {
        return new List<ScheduleWork>(m_works.Values);
    }
}
