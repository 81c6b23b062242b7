using System;

namespace NLib
{
    /// <summary>
    /// Base of the saved data of one user section (the nested Data classes).
    /// </summary>
    [Serializable]
    public class SerializeData
    {
    }
}
