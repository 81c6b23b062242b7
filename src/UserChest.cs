/*
 * Keeps the player's chests in memory, keyed by a uid taken from a fixed pool of 20 ids, and
 * writes each change to storage. initialize reads the chest cap from the common table and fills
 * the pool. acquireChest takes a uid and creates a chest, and removeChest returns that uid to the
 * pool. saveData stores only chest contents, not uids, so setData hands out uids again from a
 * refilled pool in load order. Each mutating call saves at once, but setData does not save.
 */
using UnityEngine;
using System.Collections.Generic;
using NLib;

public class UserChest
{
    /// <summary>
    /// The ids handed out are 1 through 20, and the pool is refilled to exactly this set by
    /// initialize and by each load.
    /// </summary>
    private const int PoolSize = 20;
    /// <summary>
    /// Maximum number of live chests, read from the common table; both acquireChest and setData
    /// stop at it.
    /// </summary>
    private int m_maxChest;
    /// <summary>
    /// First in, first out, so a freed uid goes to the back and is reused only after every uid
    /// queued ahead of it.
    /// </summary>
    private Queue<int> m_uidPool = new Queue<int>();
    private Dictionary<int, Chest> chests = new Dictionary<int, Chest> ();
    
    public class Chest
    {
        public int tableId;
        public int uid;
        public int itemId;
        public int rewardCount;
        public bool isOpened;
    }

    public UserChest ()
    {
    }
    
    public void initialize ()
    {
        m_maxChest = NonMonoSingleton<GameTableManager>.instance.getRow<CommonRow>(eTable.Common, (int)eCommon.MaxChest).intValue;
        initializeUIdPool();
    }

    void initializeUIdPool() 
    {
        m_uidPool.Clear();
        for(int i=0;i<PoolSize;i++)
        {
            m_uidPool.Enqueue(i+1);
        }
    }

    public Dictionary<int, Chest>.Enumerator getEnumerator()
    {
        return chests.GetEnumerator();
    }

    public int getTableId(int uid)
    {
        if(chests.ContainsKey(uid))
            return chests[uid].tableId;

        return 0;
    }

    public bool isOpened(int uid)
    {
        if (chests.ContainsKey(uid))
            return chests[uid].isOpened;

        return false;
    }

    public void setOpened(int uid, bool isOpen)
    {
        if (chests.ContainsKey(uid))
        {
            chests[uid].isOpened = isOpen;
            saveData();
        }
    }

    /// <summary>
    /// Fails with uid 0 once the live count reaches the cap, e.g. cap 5 with 5 chests held;
    /// otherwise the chest is created and saved before returning true.
    /// </summary>
    public bool acquireChest (int tableId, out int uid, int itemId , int rewardCount)
    {
        if(m_maxChest <= chests.Count)
        {
            uid = 0;
            return false;
        }

        uid = m_uidPool.Dequeue();
        Console.trace("Create Chest UID" + uid);
        createChest(tableId, uid, itemId, rewardCount );
        saveData();
        return true;
    }

    public Chest getChest(int uid) 
    {
        Chest chest;
        if (chests.TryGetValue(uid, out chest) )
        {
            return chest;
        }

        return null;
    }
        
    void createChest(int tableId, int uid, int itemId, int rewardCount, bool isOpened = false)
    {
        Chest chest = new Chest ();
        chest.tableId = tableId;
        chest.uid = uid;
        chest.itemId = itemId;
        chest.rewardCount = rewardCount;
        chest.isOpened = isOpened;
        chests.Add(uid, chest);
    }

    public void removeChest(int uid)
    {
        Console.assert(0 < uid);

        if(0 < uid)
        {
            Console.trace("Remove Chest UID" + uid);
            chests.Remove(uid);
            m_uidPool.Enqueue(uid);
            // The chest notifier in the play screen's top bar drops its entry only when the
            // current UI is the play scene.
            UIPlayScene uiPlayScene = MonoSingleton<GameSceneManager>.instance.getCurrentUI<UIPlayScene>();
            if(null != uiPlayScene)
                uiPlayScene.uiPlayTop.uiPlayChestNotificator.removeItem(uid);

            saveData();
        }        
    }
        
    /// <summary>
    /// Null data leaves the chests as they are. Otherwise the pool is refilled and the chests are
    /// cleared before loading, so saved chests get uids 1, 2, 3 in list order, whatever uids they
    /// had before.
    /// </summary>
    public void setData (SerializeData data)
    {
        if (data == null)
            return;

        initializeUIdPool();
        chests.Clear();
        UserChestData.Data userChestData = data as UserChestData.Data;
        for (int i = 0; i < userChestData.chestDatas.Count; ++i)
        {
            // Saved entries beyond the cap are dropped, e.g. with cap 3 and 5 saved entries only
            // the first 3 are kept.
            if (m_maxChest <= i)
                break;

            int tableId = userChestData.chestDatas[i].tableId;
            int uid = m_uidPool.Dequeue();
            int itemId = userChestData.chestDatas[i].itemId;
            int rewardCount = userChestData.chestDatas[i].rewardCount;
            bool isOpened = userChestData.chestDatas[i].isOpened;
            createChest(tableId, uid, itemId, rewardCount, isOpened);
        }
    }
        
    /// <summary>
    /// Rebuilds the whole chest list on each call and stores it under the Chest key, in dictionary
    /// enumeration order.
    /// </summary>
    public void saveData ()
    {
        UserChestData.Data userChestData = new UserChestData.Data();
        var e = chests.GetEnumerator();
        while (e.MoveNext())
        {
            UserChestData.ChestData chestData = new UserChestData.ChestData();
            chestData.tableId = e.Current.Value.tableId;
            chestData.itemId = e.Current.Value.itemId;
            chestData.rewardCount = e.Current.Value.rewardCount;
            chestData.isOpened = e.Current.Value.isOpened;
            userChestData.chestDatas.Add(chestData);
        }
        UserDataSerializer userDataSerializer = new UserDataSerializer ();
        userDataSerializer.setData<UserChestData, UserChestData.Data>(eUserDataKey.Chest, userChestData);
    }
}
