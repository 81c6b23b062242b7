/*
 * Schedules a daily local notification while walking a chain of daily-reserve table rows, one row
 * per reservation. reserve moves to the row's nextId and sets delivery to the configured minute of
 * today, or of tomorrow if that moment has passed, then saves and posts the notification. The end
 * time is kept as a date string and parsed back when needed. A current id of zero or less stops
 * further reservations.
 */
using NLib;
using System;

public class UserDailyReserve
{
    /// <summary>
    /// Delivery time as text from DateTime.ToString, so it uses the current culture's format and is
    /// read back with DateTime.Parse or TryParse.
    /// </summary>
    private string m_reserveEndTime;
    private bool m_isGetReward;
    private int m_curTableId = 1;

    public int curTableId
    {
        get { return m_curTableId; }
    }

    public string reserveEndTime
    {
        get { return m_reserveEndTime; }
        // Each setter writes the new value to storage at once.
        set { m_reserveEndTime = value; saveData(); }
    }

    public bool isGetReward
    {
        get { return m_isGetReward; }
        set { m_isGetReward = value; saveData(); }
    }

    public void initialize ()
    {
        m_curTableId = 1;
    }

    /// <summary>
    /// Done once the stored time is now or already past.
    /// </summary>
    public bool isDoneReserve ()
    {
        float remainSec = SystemHelper.getRemainSecondFromNow(m_reserveEndTime);
        if (0F < remainSec) return false;

        return true;
    }

    public void reserve ()
    {
        if (0 < m_curTableId)
        {
            NLib.Console.debug("[Push Notification]");
            DailyReserveRow dailyReserveRow = NonMonoSingleton<GameTableManager>.instance.getRow<DailyReserveRow>(eTable.DailyReserve, m_curTableId);
            m_curTableId = dailyReserveRow.nextId;

            reserveNotify();
        }
    }

    void reserveNotify ()
    {
        int deliveryMinute = NonMonoSingleton<GameTableManager>.instance.getRow<CommonRow>(eTable.Common, (int)eCommon.DailyReserveDeliveryMinute).intValue;
        // deliveryMinute counts from midnight: with 540 the target is 09:00 today, and at 10:00
        // the remaining time is negative, so 09:00 tomorrow is used.
        float remainSec = SystemHelper.getRemainSecondFromNow(DateTime.Today.AddMinutes (deliveryMinute).ToString ());
        if(0F <= remainSec)
            m_reserveEndTime = DateTime.Today.AddMinutes(deliveryMinute).ToString();
        else
            m_reserveEndTime = DateTime.Today.AddDays(1).AddMinutes(deliveryMinute).ToString();

        saveData();
        NotificationHelper.sendDailyReserveNotify(DateTime.Parse(m_reserveEndTime));
    }

    /// <summary>
    /// Returns a time only while the chain is active, a time is stored, and that time is still
    /// ahead; otherwise null.
    /// </summary>
    public DateTime? getNotifyTime ()
    {
        DateTime notifyDate;

        if (0 < m_curTableId)
        {
            if (!string.IsNullOrEmpty (m_reserveEndTime) )
            {
                if (!isDoneReserve())
                {
                    if (DateTime.TryParse (m_reserveEndTime, out notifyDate) )
                    {
                        return notifyDate;
                    }
                }
            }
        }

        return null;
    }
                
    public void setData (SerializeData data)
    {
        if (data == null)
            return;

        UserDailyReserveData.Data dailyReservedData = data as UserDailyReserveData.Data;
        // A stored id of zero or less loads as 1.
        m_curTableId = 0 < dailyReservedData.curTableId ? dailyReservedData.curTableId : 1;
        m_reserveEndTime = dailyReservedData.reserveEndTime;
        m_isGetReward = dailyReservedData.isGetReward;

        DateTime reserveTime;
        if (DateTime.TryParse (m_reserveEndTime, out reserveTime) )
        {
            TimeSpan timeSpan = DateTime.Now - reserveTime;
            // If the stored time is over 48 hours old, e.g. 72 hours, the chain restarts at row 1
            // and the time is cleared; this is not saved here.
            if( 48 < timeSpan.TotalHours )
            {
                m_curTableId = 1;
                m_reserveEndTime = string.Empty;
            }
        }
    }

    public void saveData ()
    {
        UserDailyReserveData.Data dailyReservedData = new UserDailyReserveData.Data();
        dailyReservedData.curTableId = m_curTableId;
        dailyReservedData.reserveEndTime = m_reserveEndTime;
        dailyReservedData.isGetReward = m_isGetReward;

        UserDataSerializer userDataSerializer = new UserDataSerializer ();
        userDataSerializer.setData<UserDailyReserveData, UserDailyReserveData.Data>(eUserDataKey.DailyReserve, dailyReservedData);
    }
}
