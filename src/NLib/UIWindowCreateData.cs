namespace NLib
{
    /// <summary>
    /// How a window is opened.
    /// </summary>
    public class UIWindowCreateData
    {
        /// <summary>
        /// Hide the window below while this one is open (shown again when this one closes).
        /// </summary>
        public bool lastWindowDeactive = true;

        /// <summary>
        /// Make a new instance even if a window from the same path is open.
        /// </summary>
        public bool forceInstantiate;
    }
}
