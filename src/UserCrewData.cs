/*
 * Serializable save data for crews: owned crews by table id, plus the equipped crew's id in
 * m_equipId.
 */
using System.Collections.Generic;
using NLib;

public class UserCrewData : DataSerializerData
{
    [System.Serializable]
    public class Data : SerializeData
    {
        /// <summary>
        /// Owned crews only.
        /// </summary>
        public List<CrewData> crewDatas = new List<CrewData>();
        public int m_equipId;
    }

    public class CrewData
    {
        public int tableId;
    }
}
