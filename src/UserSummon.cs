/*
 * A Unity MonoBehaviour with an int-keyed dictionary of Summon entries holding a condition count;
 * initialize, setData and saveData have empty bodies, so nothing is loaded or stored.
 */
using NLib;
using System.Collections.Generic;
using UnityEngine;

public class UserSummon : MonoBehaviour
{
    public class Summon
    {
        public int conditionCount;
    }

    private Dictionary<int, Summon> m_summons = new Dictionary<int, Summon>();
    public void initialize()
    {
    }

    public void setData(SerializeData data)
    {
        if (null == data)
            return;
    }

    public void saveData()
    {
    }
}
