using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace NLib
{
    /// <summary>
    /// Opens windows from views under Resources, on the root canvas of the current scene, and keeps
    /// them in opening order. A window is known by its file name. The back key closes the top
    /// window.
    /// </summary>
    public class UIManager<T> : MonoSingleton<T> where T : MonoBehaviour
    {
        string m_rootCanvasTag;
        Canvas m_canvas;
        List<UIWindow> m_windows = new List<UIWindow>();

        /// <summary>
        /// Open windows, the one closing now included.
        /// </summary>
        public int windowCount
        {
            get { return getWindows().Count; }
        }

        public void initialize(string rootCanvasTag)
        {
            m_rootCanvasTag = rootCanvasTag;
            m_canvas = null;
        }

        /// <summary>
        /// The root canvas of the current scene, found again after a scene change.
        /// </summary>
        public Canvas getCanvas()
        {
            if (m_canvas == null && string.IsNullOrEmpty(m_rootCanvasTag) == false)
            {
                GameObject root = GameObject.FindWithTag(m_rootCanvasTag);

                m_canvas = (root != null) ? root.GetComponent<Canvas>() : null;
            }

            return m_canvas;
        }

        /// <summary>
        /// The open window of that file name, or null.
        /// </summary>
        public TW getWindow<TW>(string name) where TW : UIWindow
        {
            List<UIWindow> windows = getWindows();

            for (int i = windows.Count - 1; 0 <= i; --i)
            {
                if (windows[i].m_windowName == name)
                {
                    return windows[i] as TW;
                }
            }

            return null;
        }

        /// <summary>
        /// The topmost open window that is a TW, or null.
        /// </summary>
        public TW getLastWindow<TW>() where TW : UIWindow
        {
            List<UIWindow> windows = getWindows();

            for (int i = windows.Count - 1; 0 <= i; --i)
            {
                TW window = windows[i] as TW;

                if (window != null)
                {
                    return window;
                }
            }

            return null;
        }

        /// <summary>
        /// Loads the view at resPath, puts it on the root canvas, names it by its file name,
        /// initializes and opens it. A window of the same path already open is returned instead,
        /// unless createData.forceInstantiate.
        /// </summary>
        public TW openWindow<TW>(string resPath, UIWindowCreateData createData) where TW : UIWindow
        {
            string name = Path.GetFileName(resPath);

            if (createData == null || createData.forceInstantiate == false)
            {
                TW opened = getWindow<TW>(name);

                if (opened != null)
                {
                    return opened;
                }
            }

            GameObject prefab = Resources.Load<GameObject>(resPath);

            Console.assert(prefab != null, "window not found : {0}", resPath);

            if (prefab == null)
            {
                return null;
            }

            Canvas canvas = getCanvas();
            GameObject obj = (canvas != null) ? Instantiate(prefab, canvas.transform) : Instantiate(prefab);

            obj.name = name;

            TW window = obj.GetComponent<TW>();

            Console.assert(window != null, "{0} has no {1}", resPath, typeof(TW).Name);

            if (window == null)
            {
                Destroy(obj);
                return null;
            }

            UIWindow last = getLastWindow<UIWindow>();

            if (last != null && createData != null && createData.lastWindowDeactive)
            {
                last.gameObject.SetActive(false);
                window.m_hiddenWindow = last;
            }

            window.m_windowName = name;
            window.m_manager = this;
            window.m_unregister = unregister;
            m_windows.Add(window);

            window.initialize(createData);
            window.openByManager();

            return window;
        }

        /// <summary>
        /// Destroys every window (before a scene change); the manager stays usable.
        /// </summary>
        public void Dispose()
        {
            List<UIWindow> windows = getWindows();

            m_windows.Clear();
            m_canvas = null;

            for (int i = windows.Count - 1; 0 <= i; --i)
            {
                windows[i].Dispose();
            }
        }

        /// <summary>
        /// The back key closes the top window, unless that window blocks it (a window class with
        /// a true useBlockEscapeKey property). With no window open, onEscapeWithoutWindow runs.
        /// </summary>
        protected virtual void Update()
        {
            if (Input.GetKeyUp(KeyCode.Escape) == false)
            {
                return;
            }

            UIWindow top = getLastWindow<UIWindow>();

            if (top == null)
            {
                onEscapeWithoutWindow();
                return;
            }

            if (isEscapeBlocked(top) == false)
            {
                top.onClose();
            }
        }

        /// <summary>
        /// The back key with no window open. Nothing here; a game's manager opens its pause window.
        /// </summary>
        protected virtual void onEscapeWithoutWindow()
        {
        }

        /// <summary>
        /// The flag is declared by the game's window class, which this framework does not know,
        /// so it is read by name.
        /// </summary>
        static bool isEscapeBlocked(UIWindow window)
        {
            var property = window.GetType().GetProperty("useBlockEscapeKey");

            return property != null && property.PropertyType == typeof(bool) && (bool)property.GetValue(window);
        }

        /// <summary>
        /// Takes a closing window off the list and shows again the window it hid, unless a window
        /// above hid the closing one: that window now hides the one below instead.
        /// </summary>
        void unregister(UIWindow window)
        {
            m_windows.Remove(window);

            UIWindow hidden = window.m_hiddenWindow;

            window.m_hiddenWindow = null;

            if (hidden == null)
            {
                return;
            }

            UIWindow above = m_windows.Find(w => w != null && w.m_hiddenWindow == window);

            if (above != null)
            {
                above.m_hiddenWindow = hidden;
            }
            else
            {
                hidden.gameObject.SetActive(true);
            }
        }

        /// <summary>
        /// The open windows, after dropping those destroyed from outside.
        /// </summary>
        List<UIWindow> getWindows()
        {
            m_windows.RemoveAll(window => window == null);

            return new List<UIWindow>(m_windows);
        }
    }
}
