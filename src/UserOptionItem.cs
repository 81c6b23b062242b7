/*
 * Tracks the player's option items: one record per OptionItem table id with owned count, cap and
 * new-acquired flag, plus one equip slot per ability type holding the equipped table id, where 0
 * means empty. initialize must run first, since it fills both dictionaries from the OptionItem
 * table and the ability enum; every later call only reads or changes keys that already exist. The
 * mutating methods acquire, useItem, equip and unequip change counts or slots, post UI refresh
 * messages and then call saveData. saveData writes every item with its count, flag and whether any
 * slot holds its id, and setData rebuilds that state by resetting everything and reapplying the
 * saved counts and slots.
 */
using System.Collections.Generic;
using System.Linq;
using NLib;

public class UserOptionItem
{
    public UserOptionItem() { }

    /// <summary>
    /// Keyed by OptionItem table id; Item is a class, so changing an entry obtained through
    /// TryGetValue changes the stored record.
    /// </summary>
    private Dictionary<int, Item> m_items = new();

    /// <summary>
    /// Maps each ability type except None to the equipped table id; 0 means no item is equipped,
    /// which is why lookups test 0 &lt; id.
    /// </summary>
    private Dictionary<eAbilityType, int> m_equips = new();

    /// <summary>
    /// 初期化する.
    /// </summary>
    public void initialize()
    {
        OptionItemTable table = NonMonoSingleton<GameTableManager>.instance.getTable<OptionItemTable>(
            (int)eTable.OptionItem
        );

        // Dictionary.Add throws on a duplicate key, so initialize can run only once per instance.
        table.forEach<OptionItemRow>((id, row) =>
        {
            Item item = new();
            // Only the cap comes from the table; count and the new flag keep their Item defaults
            // of 0 and false.
            item.maxCount = row.maxCount;
            m_items.Add(id, item);
        });

        // 装備用辞書追加
        foreach (eAbilityType type in System.Enum.GetValues(typeof(eAbilityType)))
        {
            // None gets no slot, so equip(None, ...) returns false and isEquip(None) is false.
            if (type == eAbilityType.None)
            {
                continue;
            }

            m_equips.Add(type, 0);
        }
    }

    /// <summary>
    /// 装備要素のイテレータを取得する.
    /// </summary>
    /// <returns> 要素の列挙子 </returns>
    public Dictionary<eAbilityType, int>.Enumerator getEquipsEnumerator()
    {
        return m_equips.GetEnumerator();
    }

    /// <summary>
    /// オプションアイテム要素のイテレータを取得する.
    /// </summary>
    /// <returns> 要素の列挙子 </returns>
    public Dictionary<int, Item>.Enumerator getItemsEnumerator()
    {
        return m_items.GetEnumerator();
    }

    /// <summary>
    /// 装備オプションアイテムの効果値を取得する.
    /// </summary>
    /// <param name="type"> 能力の種類 </param>
    /// <param name="value"> 装備オプションアイテムの効果値 </param>
    /// <returns> 取得できればtrue </returns>
    public bool tryGetEquipAbilityValue(eAbilityType type, out float value)
    {
        // A missing or empty slot yields false with value -1; otherwise the value is read from the
        // equipped item's table row.
        if (m_equips.TryGetValue(type, out var tableId) && 0 < tableId)
        {
            var optionItemRow = NonMonoSingleton<GameTableManager>.instance.getRow<OptionItemRow>((int)eTable.OptionItem, tableId);
            value = optionItemRow.abilityValue;
            return true;
        }

        value = -1.0f;
        return false;
    }

    /// <summary>
    /// 装備中のオプションアイテムを使用する.
    /// </summary>
    /// <param name="type"> 能力の種類 </param>
    public void useItem(eAbilityType type)
    {
        // All four checks must pass; if the item is not equipped or none is owned, nothing changes
        // and nothing is saved.
        if (m_equips.TryGetValue(type, out var tableId) &&
            0 < tableId &&
            m_items.TryGetValue(tableId, out var item) &&
            0 < item.count)
        {
            --item.count;

            // Using the last one empties the slot; unequip also posts its own messages,
            // recalculates status and saves, so in that case saveData runs twice.
            if (item.count == 0)
            {
                unequip(type);
            }

            MonoSingleton<GameMsgManager>.instance.addMsg(new MsgUIRefreshEquippedOptionItem());

            saveData();
        }
    }

    /// <summary>
    /// 装備されているかどうか.
    /// </summary>
    /// <param name="type"> 能力の種類 </param>
    /// <returns> 装備中ならtrue </returns>
    public bool isEquip(eAbilityType type)
    {
        if (m_equips.TryGetValue(type, out var tableId))
        {
            if (0 < tableId)
            {
                return true;
            }
            return false;
        }

        return false;
    }

    /// <summary>
    /// 装備されているかどうか.
    /// </summary>
    /// <param name="tableId"> テーブルID </param>
    /// <returns> 装備中ならtrue </returns>
    public bool isEquip(int tableId)
    {
        // Compares tableId against the id stored in every slot, so the cost grows with the number
        // of ability types.
        if (m_equips.ContainsValue(tableId))
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// 装備する.
    /// </summary>
    /// <param name="type"> 能力の種類 </param>
    /// <param name="tableId"> テーブルID </param>
    /// <returns> 装備できればtrue </returns>
    public bool equip(eAbilityType type, int tableId)
    {
        if (m_equips.ContainsKey(type))
        {
            // Replacing an item goes through unequip, which also sets the old item's count to 0.
            // Example: slot holds 5 with count 3, equip(type, 7) sets item 5 to count 0, then the
            // slot becomes 7.
            if (0 < m_equips[type])
            {
                // 装備している場合、一度装備を外す
                unequip(type);
            }

            m_equips[type] = tableId;

            // Status is recalculated after the slot is written so the calculation sees the new
            // item.
            NonMonoSingleton<User>.instance.userStatus.calculate();

            MonoSingleton<GameMsgManager>.instance.addMsg(new MsgUIRefreshOptionItems(type));
            MonoSingleton<GameMsgManager>.instance.addMsg(new MsgUIRefreshEquippedOptionItem());
            MonoSingleton<GameMsgManager>.instance.addMsg(new MsgSetActiveHookEffect(type, true));

            saveData();

            return true;
        }

        return false;
    }

    /// <summary>
    /// 装備を外す.
    /// </summary>
    /// <param name="type"> 能力の種類 </param>
    public void unequip(eAbilityType type)
    {
        if (m_equips.ContainsKey(type))
        {
            if (0 < m_equips[type])
            {
                // アイテム所持数がある場合、所持数を消費する
                int tableId = m_equips[type];

                // The slot is cleared before the messages and the recalculation so they see it as
                // empty.
                m_equips[type] = 0;

                if (m_items.TryGetValue(tableId, out var item))
                {
                    // Unequipping discards the whole remaining count of that item, not just one.
                    if (0 < item.count)
                    {
                        item.count = 0;
                    }
                }

                MonoSingleton<GameMsgManager>.instance.addMsg(new MsgUIRefreshOptionItem(type, tableId));
                MonoSingleton<GameMsgManager>.instance.addMsg(new MsgUIRefreshEquippedOptionItem());
                MonoSingleton<GameMsgManager>.instance.addMsg(new MsgSetActiveHookEffect(type, false));

                NonMonoSingleton<User>.instance.userStatus.calculate();

                saveData();
            }
        }
    }

    /// <summary>
    /// 新規獲得アイテムかどうか.
    /// </summary>
    /// <param name="tableId"> テーブルid </param>
    /// <returns> 新規獲得アイテムならtrue </returns>
    public bool isNewAcquired(int tableId)
    {
        if (m_items.TryGetValue(tableId, out var item))
        {
            return item.isNewAcquired;
        }

        return false;
    }

    /// <summary>
    /// データ受信時用、新規獲得フラグを無効にする.
    /// </summary>
    /// <param name="tableId"> テーブルid </param>
    public void disableNewAcquired(int tableId)
    {
        if (m_items.ContainsKey(tableId))
        {
            m_items[tableId].isNewAcquired = false;
        }
    }

    /// <summary>
    /// 取得する.
    /// </summary>
    /// <param name="tableId"> id </param>
    /// <param name="count"> 取得数 </param>
    public void acquire(int tableId, int count = 1)
    {
        if (m_items.TryGetValue(tableId, out var item))
        {
            // The new flag is set even when the count is already at the cap.
            item.isNewAcquired = true;

            // Adds are clamped to the cap rather than rejected. Example: maxCount 3, count 2,
            // acquire(id, 5) gives count 3.
            if(item.maxCount < (item.count + count))
            {
                item.count = item.maxCount;
            }
            else
            {
                item.count += count;
            }

            MonoSingleton<GameMsgManager>.instance.addMsg(new MsgUIRefreshEquippedOptionItem());

            saveData();
        }
    }

    /// <summary>
    /// 取得できるかどうか.
    /// </summary>
    /// <param name="tableId"> id </param>
    /// <param name="count"> 加算数 </param>
    /// <returns> 獲得できればtrue </returns>
    public bool canAcquire(int tableId, int count = 1)
    {
        if (m_items.TryGetValue(tableId, out var item))
        {
            // Unlike acquire, an add that would pass the cap is refused; an unknown id also
            // returns false.
            if (item.maxCount < (item.count + count))
            {
                return false;
            }

            return true;
        }

        return false;
    }

    /// <summary>
    /// オプションアイテムが購入可能かどうか.
    /// </summary>
    /// <returns> 購入可能ならtrue</returns>
    public bool canAcquires()
    {
        // Returns true at the first item whose ability slot is empty and whose price the player's
        // gold can cover; owned count and cap are not checked here.
        OptionItemTable optionItemTable = NonMonoSingleton<GameTableManager>.instance.getTable<OptionItemTable>((int)eTable.OptionItem);
        var item = m_items.GetEnumerator();
        while (item.MoveNext())
        {
            OptionItemRow optionItemRow = optionItemTable.getRow<OptionItemRow>(item.Current.Key);
            if (!isEquip(optionItemRow.eAbilityType) && NonMonoSingleton<User>.instance.userCurrency.canDecreaseGold(optionItemRow.price))
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// 上限かどうか.
    /// </summary>
    /// <param name="tableId"> id </param>
    /// <returns> 上限ならtrue </returns>
    public bool isMax(int tableId)
    {
        // An id not in the table counts as maxed, so callers see it as not obtainable.
        if (m_items.TryGetValue(tableId, out var item))
        {
            if (item.maxCount <= item.count)
            {
                return true;
            }

            return false;
        }

        return true;
    }

    /// <summary>
    /// オプションアイテムの所持数を取得する.
    /// </summary>
    /// <param name="tableId"> id </param>
    /// <returns> 所持数 </returns>
    public int getCount(int tableId)
    {
        if (m_items.TryGetValue(tableId, out var item))
        {
            return item.count;
        }

        return 0;
    }

    public class Item
    {
        public bool isNewAcquired = false; // 直近で取得したアイテムかどうか.
        public int count = 0;              // 所持数.
        public int maxCount;               // 最大所持数.
    }

    // --------------------------------------------.
    // データ保存について.
    // --------------------------------------------.

    /// <summary>
    /// データをシリアライズする.
    /// </summary>
    /// <param name="data"> シリアライズデータ </param>
    public void setData(SerializeData data)
    {
        // A null argument leaves the current state untouched, skipping the reset.
        if (data == null)
        {
            return;
        }

        resetData();

        // data must be a UserOptionItemData.Data; the as cast gives null otherwise and reading
        // items would throw.
        var saveData = data as UserOptionItemData.Data;
        for (int i = 0; i < saveData.items.Count; ++i)
        {
            UserOptionItemData.OptionItemData itemData = saveData.items[i];
            // Saved ids that are no longer in the table are ignored.
            if (m_items.ContainsKey(itemData.tableId))
            {
                m_items[itemData.tableId].isNewAcquired = itemData.isNewAcquired;
                m_items[itemData.tableId].count = itemData.count;

                // A slot is restored only for an item saved as equipped with a positive count,
                // using the ability type from that item's table row.
                if (0 < itemData.count && itemData.isEquip)
                {
                    // 装備中
                    var optionItemRow = NonMonoSingleton<GameTableManager>.instance.getRow<OptionItemRow>((int)eTable.OptionItem, itemData.tableId);
                    if (m_equips.ContainsKey(optionItemRow.eAbilityType))
                    {
                        m_equips[optionItemRow.eAbilityType] = itemData.tableId;
                    }
                }
            }
        }
    }

    /// <summary>
    /// データをリセットする.
    /// </summary>
    private void resetData()
    {
        // Keys are copied first so the loop writes slot values without enumerating the dictionary
        // it changes.
        eAbilityType[] keys = m_equips.Keys.ToArray();
        for (int i = 0; i < keys.Length; ++i)
        {
            m_equips[keys[i]] = 0;
        }

        var item = m_items.GetEnumerator();
        while (item.MoveNext())
        {
            var itemValue = item.Current.Value;

            itemValue.isNewAcquired = false;
            itemValue.count = 0;
        }
    }

    /// <summary>
    /// データを保存する.
    /// </summary>
    public void saveData()
    {
        // Every item is written, including ones with count 0, so a later setData restores the full
        // item list.
        UserOptionItemData.Data saveData = new();

        var item = m_items.GetEnumerator();
        while (item.MoveNext())
        {
            var itemValue = item.Current.Value;

            UserOptionItemData.OptionItemData itemData = new UserOptionItemData.OptionItemData();
            itemData.tableId = item.Current.Key;
            itemData.count = itemValue.count;
            itemData.isNewAcquired = itemValue.isNewAcquired;

            // isEquip stays false unless some slot currently holds this item's id.
            if(m_equips.ContainsValue(item.Current.Key))
            {
                itemData.isEquip = true;
            }   

            saveData.items.Add(itemData);
        }

        var serializer = new UserDataSerializer();
        serializer.setData<UserOptionItemData, UserOptionItemData.Data>(eUserDataKey.OptionItem, saveData);
    }
}
