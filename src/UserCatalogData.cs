using System.Collections.Generic;
using NLib;

public class UserCatalogData : DataSerializerData
{
    [System.Serializable]
    public class Data : SerializeData
    {
        /// <summary>
        /// Every fish table id ever caught, each once.
        /// </summary>
        public List<int> fishIds = new List<int>();
    }
}
