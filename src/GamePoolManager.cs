using System.Collections.Generic;
using UnityEngine;
using NLib;

/// <summary>
/// Pools objects by key. A key is a prefab file name (ePool or a fish resource's file name); its
/// prefab is the ResourceTable row with that file name, or else "Pool/<key>". pop reuses a pushed
/// object of the key or instantiates a new one; push deactivates the object and keeps it under
/// the manager.
/// </summary>
public class GamePoolManager : MonoSingleton<GamePoolManager>
{
    Dictionary<string, Stack<BasePool>> m_pools = new Dictionary<string, Stack<BasePool>>();
    Dictionary<BasePool, string> m_keys = new Dictionary<BasePool, string>();
    Dictionary<string, string> m_paths = new Dictionary<string, string>();

    public T pop<T>(string key) where T : BasePool
    {
        BasePool pool = null;
        Stack<BasePool> stack;
        if (m_pools.TryGetValue(key, out stack))
        {
            // Objects destroyed with their scene compare equal to null and are dropped.
            while (pool == null && 0 < stack.Count)
                pool = stack.Pop();
        }

        if (pool == null)
        {
            pool = MonoSingleton<ResourceManager>.instance.instantiate<BasePool>(getPath(key));
            if (pool == null)
                return null;
            m_keys[pool] = key;
        }

        pool.transform.SetParent(null);
        pool.gameObject.SetActive(true);
        return pool.GetComponent<T>();
    }

    public void push(BasePool pool)
    {
        // An object the pool did not make is kept under its object name.
        string key;
        if (!m_keys.TryGetValue(pool, out key))
        {
            key = pool.gameObject.name;
            m_keys.Add(pool, key);
        }

        pool.gameObject.SetActive(false);
        pool.transform.SetParent(transform);

        Stack<BasePool> stack;
        if (!m_pools.TryGetValue(key, out stack))
        {
            stack = new Stack<BasePool>();
            m_pools.Add(key, stack);
        }
        if (!stack.Contains(pool))
            stack.Push(pool);
    }

    string getPath(string key)
    {
        string path;
        if (m_paths.TryGetValue(key, out path))
            return path;

        var it = NonMonoSingleton<GameTableManager>.instance.getTable<ResourceTable>((int)eTable.Resource).getEnumerator();
        while (it.MoveNext())
        {
            ResourceRow row = it.Current.Value as ResourceRow;
            if (row.fileName == key)
            {
                path = row.fullPath;
                break;
            }
        }

        if (path == null)
            path = "Pool/" + key;
        m_paths.Add(key, path);
        return path;
    }
}
