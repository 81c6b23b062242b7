using System;

namespace NLib.Loading
{
    /// <summary>
    /// One job of a loading screen. run starts it; the job reports its progress (1 = done)
    /// through the callback, then or later.
    /// </summary>
    public abstract class LoadingItem
    {
        public abstract void run(Action<float> progress);
    }
}
