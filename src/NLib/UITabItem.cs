using UnityEngine;

namespace NLib
{
    /// <summary>
    /// One tab of a UITab. Its id is set on the view; its button calls onClick.
    /// </summary>
    public class UITabItem : MonoBehaviour
    {
        [SerializeField]
        int m_id;

        UITab m_tab;

        public int id
        {
            get { return m_id; }
        }

        public UITab tab
        {
            get { return m_tab; }
        }

        public virtual void initialize(UITab tab)
        {
            m_tab = tab;
        }

        public virtual void select()
        {
        }

        public virtual void unselect()
        {
        }

        /// <summary>
        /// The tab's button: selects this tab.
        /// </summary>
        public virtual void onClick()
        {
            if (m_tab != null)
            {
                m_tab.setTab(m_id);
            }
        }
    }
}
