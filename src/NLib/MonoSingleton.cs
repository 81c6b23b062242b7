using UnityEngine;

namespace NLib
{
    /// <summary>
    /// One instance of T for the whole run: the one already in the scene, or else a new object made
    /// for it (from its view at Resources "Singleton/<type name>" when there is one). The instance survives scene loads.
    /// </summary>
    public abstract class MonoSingleton<T> : MonoBehaviour where T : MonoBehaviour
    {
        private static T s_instance;

        public static T instance
        {
            get
            {
                // A destroyed instance compares equal to null, so a new one is found or made.
                if (s_instance == null)
                {
                    s_instance = FindObjectOfType<T>();

                    if (s_instance == null)
                    {
                        var prefab = Resources.Load<T>("Singleton/" + typeof(T).Name);
                        s_instance = prefab != null ? Instantiate(prefab) : new GameObject(typeof(T).Name).AddComponent<T>();
                    }

                    DontDestroyOnLoad(s_instance.gameObject);
                }

                return s_instance;
            }
        }
    }
}
