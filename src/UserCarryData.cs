using System.Collections.Generic;
using NLib;

public class UserCarryData : DataSerializerData
{
    [System.Serializable]
    public class Data : SerializeData
    {
        /// <summary>
        /// Fish table ids in the net, in the order they were added; an id appears once per fish.
        /// </summary>
        public List<int> fishIds = new List<int>();
    }
}
