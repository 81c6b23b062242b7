using UnityEngine;

namespace NLib
{
    /// <summary>
    /// A part of a screen that its owner initializes and refreshes.
    /// </summary>
    public class UIPanel : MonoBehaviour
    {
        public virtual void initialize()
        {
        }

        public virtual void refresh()
        {
        }
    }
}
