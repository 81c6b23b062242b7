using UnityEngine;

namespace NLib
{
    /// <summary>
    /// The UI root of a scene, initialized by the scene.
    /// </summary>
    public class UIScene : MonoBehaviour
    {
        public virtual void initialize()
        {
        }
    }
}
