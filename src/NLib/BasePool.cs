using System;
using UnityEngine;

namespace NLib
{
    /// <summary>
    /// A pooled object: Dispose returns it to its pool (pushPool) instead of destroying it.
    /// </summary>
    public abstract class BasePool : MonoBehaviour, IDisposable
    {
        public void Dispose()
        {
            Dispose(true);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                pushPool();
            }
        }

        protected abstract void pushPool();
    }
}
