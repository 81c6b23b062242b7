using System.Collections.Generic;
using UnityEngine;

namespace NLib.Loading
{
    /// <summary>
    /// Loading jobs run in turn behind a loading screen. start() makes the screen (kept across
    /// scene loads) and hands it the jobs.
    /// </summary>
    public abstract class LoadingContainer
    {
        List<LoadingItem> m_items = new List<LoadingItem>();

        internal List<LoadingItem> items
        {
            get { return m_items; }
        }

        public void add(LoadingItem item)
        {
            m_items.Add(item);
        }

        public void start()
        {
            UILoading ui = loadLoadingUI();

            Console.assert(ui != null, "no loading screen");

            if (ui == null)
            {
                return;
            }

            Object.DontDestroyOnLoad(ui.gameObject);

            ui.start(this);
        }

        protected abstract UILoading loadLoadingUI();
    }
}
