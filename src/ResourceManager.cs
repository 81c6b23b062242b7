using UnityEngine;
using NLib;

/// <summary>
/// Loads and instantiates resources by Resources path or by ResourceTable id (the row's full path).
/// Sprites are loaded by name from the "Sprite/" folder.
/// </summary>
public class ResourceManager : MonoSingleton<ResourceManager>
{
    public T instantiate<T>(int resId, Transform parent) where T : Component
    {
        return instantiate<T>(getResourcePath(resId), parent);
    }

    public T instantiate<T>(string resPath) where T : Component
    {
        return instantiate<T>(resPath, null);
    }

    public T instantiate<T>(string resPath, Transform parent) where T : Component
    {
        GameObject prefab = Resources.Load<GameObject>(resPath);
        NLib.Console.assert(prefab != null, "resource not found: {0}", resPath);
        if (prefab == null)
            return null;

        GameObject obj = parent != null ? Object.Instantiate(prefab, parent, false) : Object.Instantiate(prefab);
        return obj.GetComponent<T>();
    }

    public T getResource<T>(int resId) where T : Object
    {
        return Resources.Load<T>(getResourcePath(resId));
    }

    public Sprite getSprite(string name)
    {
        return Resources.Load<Sprite>("Sprite/" + name);
    }

    string getResourcePath(int resId)
    {
        return NonMonoSingleton<GameTableManager>.instance.getResourceFullPath(resId);
    }
}
