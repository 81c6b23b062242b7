/*
 * Tracks which crew members from the crew table the player owns and which one is equipped.
 * initialize must run first: it creates one entry per table row, with DIO owned and equipped, so
 * ids outside the table later read as not owned or are ignored. Each change to ownership or
 * equipment posts UI refresh messages, recalculates the user's status and saves at once. Saved
 * data holds only owned ids plus the equipped id, and setData clears ownership and then applies it
 * again.
 */
using System.Collections.Generic;
using NLib;

public class UserCrew
{
    public class Crew
    {
        public bool isAcquired;
    }
    /// <summary>
    /// Starts at 1, is set to DIO's id by initialize and to the saved id by setData.
    /// </summary>
    private int m_equipId = 1;
    private Dictionary<int, Crew> m_crews = new Dictionary<int, Crew> ();
    
    public UserCrew ()
    {
    }

    public int equipId
    {
        get { return m_equipId; }
    }

    public void initialize ()
    {
        CrewTable crewTable = NonMonoSingleton<GameTableManager>.instance.getTable<CrewTable>(eTable.Crew);
        crewTable.forEach<CrewRow>( (int id, CrewRow row) =>
        {
            Crew crew = new Crew ();
            if (id == (int)eCrew.DIO)
            {
                crew.isAcquired = true;
                m_equipId = id;
            }
            m_crews.Add (id, crew);
        });
    }
    
    public void acquire (int tableId)
    {
        Crew crew;
        // Unknown ids do nothing, so no message, recalculation or save happens.
        if (m_crews.TryGetValue (tableId, out crew))
        {
            crew.isAcquired = true;
            MonoSingleton<GameMsgManager>.instance.addMsg(new MsgUIRefreshCrew());
            NonMonoSingleton<User>.instance.userStatus.calculate ();
            saveData();
        }
    }

    /// <summary>
    /// Returns true as soon as one unowned crew's table price is affordable with current gold, e.g.
    /// with 300 gold and unowned prices 500 and 200 it returns true on the second.
    /// </summary>
    public bool canAcquires ()
    {
        CrewTable crewTable = NonMonoSingleton<GameTableManager>.instance.getTable<CrewTable>(eTable.Crew);
        var it = m_crews.GetEnumerator ();
        while (it.MoveNext ())
        {
            Crew crew = it.Current.Value;
            if (crew.isAcquired) continue;

            CrewRow crewRow = crewTable.getRow<CrewRow> (it.Current.Key);
            if (NonMonoSingleton<User>.instance.userCurrency.canDecreaseGold (crewRow.price))
                return true;
        }
        return false;
    }

    public bool isAcquired (int tableId)
    {
        Crew crew;
        if (m_crews.TryGetValue (tableId, out crew))
        {
            return crew.isAcquired;
        }
        return false;
    }

    /// <summary>
    /// Takes the id as given; the status recalculation runs after the id changes, so it sees the
    /// new crew.
    /// </summary>
    public void equip (int tableId)
    {
        m_equipId = tableId;

        MonoSingleton<GameMsgManager>.instance.addMsg (new MsgUIRefreshCrew());
        MonoSingleton<GameMsgManager>.instance.addMsg (new MsgChangeCrew());

        NonMonoSingleton<User>.instance.userStatus.calculate ();
        saveData();
    }

    public Dictionary<int, Crew>.Enumerator getCrewsEnumerator ()
    {
        return m_crews.GetEnumerator ();
    }

    private void resetData ()
    {
        var e = m_crews.GetEnumerator ();
        while (e.MoveNext ())
        {
            Crew crew = e.Current.Value;
            crew.isAcquired = false;
        }
    }

    /// <summary>
    /// Saved ids that are not in the table are skipped, and crews not listed stay unowned after the
    /// reset, including DIO if the save does not list it.
    /// </summary>
    public void setData (SerializeData data)
    {
        if (data == null)
            return;

        resetData ();

        UserCrewData.Data userCrewData = data as UserCrewData.Data;
        for (int i = 0; i < userCrewData.crewDatas.Count; ++i)
        {
            Crew crew;
            if (m_crews.TryGetValue (userCrewData.crewDatas [i].tableId, out crew))
            {
                crew.isAcquired = true;
            }
        }
        // The equipped id is restored as saved, without checking that the crew is owned.
        m_equipId = userCrewData.m_equipId;
    }

    public void saveData ()
    {
        UserCrewData.Data userCrewData = new UserCrewData.Data ();

        var e = m_crews.GetEnumerator ();
        while (e.MoveNext ())
        {
            if (e.Current.Value.isAcquired)
            {
                UserCrewData.CrewData crewData = new UserCrewData.CrewData ();
                crewData.tableId = e.Current.Key;
                userCrewData.crewDatas.Add (crewData);
            }
        }
        userCrewData.m_equipId = m_equipId;
        UserDataSerializer userDataSerializer = new UserDataSerializer ();
        userDataSerializer.setData<UserCrewData, UserCrewData.Data> (eUserDataKey.Crew, userCrewData);
    }
}
