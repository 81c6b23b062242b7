using System.Collections.Generic;
using NLib;

/// <summary>
/// The fish book: every fish the player has caught, each counted once, out of the active fish in
/// the fish table.
/// </summary>
public class UserCatalog
{
    private List<int> m_fishIds = new List<int>();

    public int count
    {
        get { return m_fishIds.Count; }
    }

    public int maxCount
    {
        get { return NonMonoSingleton<GameTableManager>.instance.getTable<FishTable>(eTable.Fish).activeRowCount; }
    }

    public void initialize()
    {
        m_fishIds.Clear();
    }

    public bool containFish(int fishTableId)
    {
        return m_fishIds.Contains(fishTableId);
    }

    /// <summary>
    /// Records a caught fish. True only the first time that fish is caught.
    /// </summary>
    public bool addFish(int fishTableId)
    {
        if (m_fishIds.Contains(fishTableId))
            return false;

        m_fishIds.Add(fishTableId);
        FirebaseAnalytics.logEvent(eAnalyticsEvent.EventCatalogFish + fishTableId);
        saveData();
        return true;
    }

    public void setData(SerializeData data)
    {
        if (data == null)
            return;

        UserCatalogData.Data userCatalogData = data as UserCatalogData.Data;
        m_fishIds.Clear();
        for (int i = 0; i < userCatalogData.fishIds.Count; ++i)
        {
            if (m_fishIds.Contains(userCatalogData.fishIds[i]) == false)
                m_fishIds.Add(userCatalogData.fishIds[i]);
        }
    }

    public void saveData()
    {
        UserCatalogData.Data userCatalogData = new UserCatalogData.Data();
        userCatalogData.fishIds.AddRange(m_fishIds);

        UserDataSerializer userDataSerializer = new UserDataSerializer();
        userDataSerializer.setData<UserCatalogData, UserCatalogData.Data>(eUserDataKey.Catalog, userCatalogData);
    }
}
