using System.Collections.Generic;

namespace NLib
{
    /// <summary>
    /// A tab bar: the UITabItems below it, one of them selected.
    /// </summary>
    public class UITab : UIPanel
    {
        List<UITabItem> m_items = new List<UITabItem>();

        /// <summary>
        /// Collects the items below (hidden ones too) and initializes them.
        /// </summary>
        public override void initialize()
        {
            base.initialize();

            GetComponentsInChildren(true, m_items);

            for (int i = 0; i < m_items.Count; ++i)
            {
                m_items[i].initialize(this);
            }
        }

        /// <summary>
        /// Selects the item with that id and unselects the others.
        /// </summary>
        public void setTab(int id)
        {
            for (int i = 0; i < m_items.Count; ++i)
            {
                if (m_items[i].id == id)
                {
                    m_items[i].select();
                }
                else
                {
                    m_items[i].unselect();
                }
            }
        }
    }
}
