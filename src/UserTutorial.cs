/*
 * Tracks the clear state of each Tutorial table row, keyed by table id, plus an all-completed flag
 * that updateCompletedAll recomputes. initialize must run before setData so entries exist to
 * restore into. complete and completeAll save at once, while setData restores saved flags and also
 * marks whole nextId chains of cleared tutorials.
 */
using NLib;
using System.Collections.Generic;

public class UserTutorial
{
    public class Tutorial
    {
        public int tableId;
        public bool isClear;
    }

    /// <summary>
    /// Filled by initialize; ids not in it are ignored by complete, isCompleted and setData.
    /// </summary>
    private Dictionary<int, Tutorial> m_tutorials = new Dictionary<int, Tutorial>();

    private bool m_isAllCompleted = false;
    public bool isAllCompleted { get { return m_isAllCompleted; } }

    public void initialize()
    {
        TutorialTable table = NonMonoSingleton<GameTableManager>.instance.getTable<TutorialTable>(eTable.Tutorial);
        table.forEach((int id, TutorialRow row) => {
            Tutorial _tutorial = new Tutorial();
            _tutorial.tableId = id;
            _tutorial.isClear = false;

            m_tutorials.Add(id, _tutorial);
        });
    }

    /// <summary>
    /// Unknown ids are ignored and nothing is saved. The analytics event fires on every call that
    /// leaves all tutorials cleared, including repeat calls after everything is already done.
    /// </summary>
    public void complete(int tableId)
    {
        Tutorial _tutorial;
        if(true==m_tutorials.TryGetValue(tableId, out _tutorial))
        {
            _tutorial.isClear = true;
            if(true==updateCompletedAll())
            {
                FirebaseAnalytics.logEvent("EventTutorialAllComplete");
            }
            saveData();
        }
    }

    /// <summary>
    /// Sets the flag directly instead of via updateCompletedAll, and logs no analytics event.
    /// </summary>
    public void completeAll()
    {
        var enumerator = m_tutorials.GetEnumerator();
        while(enumerator.MoveNext())
        {
            enumerator.Current.Value.isClear = true;
        }
        m_isAllCompleted = true;
        saveData();
    }

    public bool isCompleted(int tableId)
    {
        Tutorial _tutorial;
        if(true == m_tutorials.TryGetValue(tableId, out _tutorial)
            && true == _tutorial.isClear)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Returns the first uncleared id in Dictionary enumeration order, or 0 when every tutorial is
    /// cleared or none exist.
    /// </summary>
    public int getLatestId()
    {
        var enumerator = m_tutorials.GetEnumerator();
        while(enumerator.MoveNext())
        {
            if (false == enumerator.Current.Value.isClear)
                return enumerator.Current.Value.tableId;
        }

        return 0;
    }

    /// <summary>
    /// For each saved cleared id, every id along its nextId chain, the last one included, goes into
    /// pass; later saved entries whose id is in pass are marked cleared even if saved as not
    /// cleared. With rows 1→2→3, saved 1 cleared then 2 not cleared, pass becomes {1, 2, 3} and 2
    /// ends up cleared. Entries before the cleared one are not revisited.
    /// </summary>
    public void setData(SerializeData data)
    {
        if (null == data)
            return;

        UserTutorialData.Data d = data as UserTutorialData.Data;

        TutorialTable table = NonMonoSingleton<GameTableManager>.instance.getTable<TutorialTable>(eTable.Tutorial);
        HashSet<int> pass = new HashSet<int>();
        for(int i = 0; i < d.tutorialDatas.Count; ++i)
        {
            Tutorial _tutorial;
            if (true == m_tutorials.TryGetValue(d.tutorialDatas[i].tableId, out _tutorial))
            {
                // 업데이트 된 튜토리얼은 스킵
                if (false == pass.Contains(d.tutorialDatas[i].tableId))
                {
                    // 완료한 튜토리얼은 체크
                    if (true == d.tutorialDatas[i].isClear)
                    {
                        int nextId = d.tutorialDatas[i].tableId;
                        // Stops at the first row whose nextId is 0 or less; that row's id is added
                        // after the loop.
                        while(0< table.getRow<TutorialRow>(nextId).nextId)
                        {
                            pass.Add(nextId);
                            nextId = table.getRow<TutorialRow>(nextId).nextId;
                        }

                        pass.Add(nextId);

                        _tutorial.isClear = true;
                    }
                }
                else
                {
                    _tutorial.isClear = true;
                }
            }
        }

        // Recomputes the flag only; no save and no analytics event here.
        updateCompletedAll();
    }

    public void saveData()
    {
        UserTutorialData.Data d = new UserTutorialData.Data();

        var enumerator = m_tutorials.GetEnumerator();
        while(enumerator.MoveNext())
        {
            UserTutorialData.TutorialData td = new UserTutorialData.TutorialData();
            td.tableId = enumerator.Current.Value.tableId;
            td.isClear = enumerator.Current.Value.isClear;

            d.tutorialDatas.Add(td);
        }

        UserDataSerializer s = new UserDataSerializer();
        s.setData<UserTutorialData, UserTutorialData.Data>(eUserDataKey.Tutorial, d);
    }

    /// <summary>
    /// Stores and returns false at the first uncleared entry, otherwise true; an empty dictionary
    /// gives true.
    /// </summary>
    private bool updateCompletedAll()
    {
        var enumerator = m_tutorials.GetEnumerator();
        while(enumerator.MoveNext())
        {
            if (false == enumerator.Current.Value.isClear)
                return m_isAllCompleted = false;
        }

        return m_isAllCompleted = true;
    }
}
