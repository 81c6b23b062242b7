using System;
using System.Collections.Generic;
using UnityEngine;

namespace NLib
{
    /// <summary>
    /// Timers by category and id, on the device clock (DateTime.Now). Each frame, a work whose end
    /// time has passed is marked IsEnd, its callback gets 0, and it is removed.
    /// </summary>
    public class SchedulerManager<T> : MonoSingleton<T> where T : MonoBehaviour
    {
        Dictionary<int, Scheduler> m_schedulers = new Dictionary<int, Scheduler>();

        public virtual void Initialize()
        {
        }

        /// <summary>
        /// sendDataServer is kept for the callers: there is no server.
        /// </summary>
        public void CreateScheduler(int category, int id, DateTime start, TimeSpan duration, Action<int> onEnd, bool sendDataServer = true)
        {
            Scheduler scheduler = GetScheduler(category);

            if (scheduler == null)
            {
                scheduler = new Scheduler();
                m_schedulers.Add(category, scheduler);
            }

            scheduler.addWork(new ScheduleWork(id, start, duration, onEnd));
        }

        public void CreateScheduler(Enum category, int id, DateTime start, TimeSpan duration, Action<int> onEnd, bool sendDataServer = true)
        {
            CreateScheduler(Convert.ToInt32(category), id, start, duration, onEnd, sendDataServer);
        }

        public void CreateScheduler(Enum category, Enum id, DateTime start, TimeSpan duration, Action<int> onEnd, bool sendDataServer = true)
        {
            CreateScheduler(Convert.ToInt32(category), Convert.ToInt32(id), start, duration, onEnd, sendDataServer);
        }

        public Scheduler GetScheduler(int category)
        {
            Scheduler scheduler;

            return m_schedulers.TryGetValue(category, out scheduler) ? scheduler : null;
        }

        public Scheduler GetScheduler(Enum category)
        {
            return GetScheduler(Convert.ToInt32(category));
        }

        public ScheduleWork GetScheduleWork(int category, int id)
        {
            Scheduler scheduler = GetScheduler(category);

            return (scheduler != null) ? scheduler.getWork(id) : null;
        }

        public ScheduleWork GetScheduleWork(Enum category, int id)
        {
            return GetScheduleWork(Convert.ToInt32(category), id);
        }

        public ScheduleWork GetScheduleWork(Enum category, Enum id)
        {
            return GetScheduleWork(Convert.ToInt32(category), Convert.ToInt32(id));
        }

        public int GetScheduleWorkCount(int category)
        {
            Scheduler scheduler = GetScheduler(category);

            return (scheduler != null) ? scheduler.GetScheduleWorkCount() : 0;
        }

        public int GetScheduleWorkCount(Enum category)
        {
            return GetScheduleWorkCount(Convert.ToInt32(category));
        }

        /// <summary>
        /// Brings one work up to date now instead of at the next frame: ended, it is finished.
        /// </summary>
        public void SyncScheduleWork(int category, int id)
        {
            ScheduleWork work = GetScheduleWork(category, id);

            if (work != null)
            {
                checkWork(GetScheduler(category), work, DateTime.Now);
            }
        }

        public void SyncScheduleWork(Enum category, Enum id)
        {
            SyncScheduleWork(Convert.ToInt32(category), Convert.ToInt32(id));
        }

        /// <summary>
        /// Refreshes the time the device is told about (a notification). The works keep their
        /// own end times, and this framework sets no notification, so there is nothing to refresh.
        /// </summary>
        public void SyncScheduleTime(int category, int id)
        {
        }

        public void SyncScheduleTime(Enum category, Enum id)
        {
            SyncScheduleTime(Convert.ToInt32(category), Convert.ToInt32(id));
        }

        protected virtual void Update()
        {
            DateTime now = DateTime.Now;

            foreach (Scheduler scheduler in new List<Scheduler>(m_schedulers.Values))
            {
                foreach (ScheduleWork work in scheduler.getWorks())
                {
                    checkWork(scheduler, work, now);
                }
            }
        }

        void checkWork(Scheduler scheduler, ScheduleWork work, DateTime now)
        {
            if (work.checkEnd(now) == false)
            {
                return;
            }

            try
            {
                work.callEnd(0);
            }
            finally
            {
                scheduler.removeWork(work);
            }
        }
    }
}
