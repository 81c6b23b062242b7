using System;
using System.Collections;
using UnityEngine;

namespace NLib
{
    /// <summary>
    /// A window opened by a UIManager. Closing it (after the delay, if any) takes it off the
    /// manager, destroys it, then calls the close callback.
    /// </summary>
    public class UIWindow : MonoBehaviour, IDisposable
    {
        // Set by the manager that opened the window.
        internal string m_windowName;
        internal MonoBehaviour m_manager;
        internal Action<UIWindow> m_unregister;
        internal UIWindow m_hiddenWindow;

        bool m_isClosed;

        public virtual void initialize(UIWindowCreateData createData)
        {
        }

        /// <summary>
        /// Called by the manager after initialize.
        /// </summary>
        protected virtual void open()
        {
            gameObject.SetActive(true);
        }

        internal void openByManager()
        {
            open();
        }

        public virtual void refresh()
        {
        }

        public virtual void onClose()
        {
            close(null, 0f);
        }

        public virtual void onClose(float delay)
        {
            close(null, delay);
        }

        public virtual void onClose(Action lastCallback, float delay = 0f)
        {
            close(lastCallback, delay);
        }

        public void Dispose()
        {
            m_isClosed = true;

            Dispose(true);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                Destroy(gameObject);
            }
        }

        void close(Action lastCallback, float delay)
        {
            // The delay runs on the manager (always active) in real time, as windows do while the
            // game is paused.
            if (0f < delay && m_manager != null)
            {
                m_manager.StartCoroutine(coClose(lastCallback, delay));
                return;
            }

            closeNow(lastCallback);
        }

        IEnumerator coClose(Action lastCallback, float delay)
        {
            yield return new WaitForSecondsRealtime(delay);

            closeNow(lastCallback);
        }

        void closeNow(Action lastCallback)
        {
            if (m_isClosed)
            {
                return;
            }

            if (m_unregister != null)
            {
                m_unregister(this);
            }

            Dispose();

            if (lastCallback != null)
            {
                lastCallback();
            }
        }
    }
}
