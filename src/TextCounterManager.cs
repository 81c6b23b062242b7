/*
 * Groups counter listeners by the name of their concrete type, with one TextCounterHandler per
 * name, and hosts those handlers' coroutines. Listeners register themselves, and the first
 * listener of a type creates its handler. run<T> and stop<T> look up the group for T by name and
 * do nothing when no listener of T has registered. Dispose disposes every handler but keeps the
 * dictionary entries.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using NLib;

public class TextCounterManager : MonoSingleton<TextCounterManager>, IDisposable
{
    private Dictionary<string, TextCounterHandler> m_handlers = new Dictionary<string, TextCounterHandler>();
    
    public void addListener(TextCounterListener listener)
    {
        // Only the short type name is the key, so a subclass forms its own group: a
        // GoldTextCounterListener is not reached by run<TextCounterListener>, and two classes with
        // the same name in different namespaces would share one.
        string classname = listener.GetType().Name;

        TextCounterHandler handler = null;
        if(m_handlers.TryGetValue(classname, out handler))
        {
            handler.addListener(listener);
        }
        else
        {
            TextCounterHandler newHandler = new TextCounterHandler(this);
            newHandler.addListener(listener);
            m_handlers.Add(classname, newHandler);
        }
    }

    public void removeListener(TextCounterListener listener)
    {
        string classname = listener.GetType().Name;

        TextCounterHandler handler = null;
        if(m_handlers.TryGetValue(classname, out handler))
        {
            handler.removeListener(listener);
        }
    }

    /// <summary>
    /// For example, run&lt;GoldTextCounterListener&gt;(100, 250) counts every registered
    /// GoldTextCounterListener from 100 up to 250.
    /// </summary>
    public void run<T>(long start, long end)
        where T : TextCounterListener
    {
        string classname = typeof(T).Name;

        TextCounterHandler handler = null;
        if (m_handlers.TryGetValue(classname, out handler))
        {
            handler.run(start, end);
        }
    }

    public void stop<T>()
        where T : TextCounterListener
    {
        string classname = typeof(T).Name;

        TextCounterHandler handler = null;
        if(m_handlers.TryGetValue(classname, out handler))
        {
            handler.stop();
        }
    }

    public void Dispose()
    {
        foreach(KeyValuePair<string, TextCounterHandler> pair in m_handlers)
        {
            TextCounterHandler handler = pair.Value;
            handler.Dispose();
        }
    }
}
