/*
 * Marker component carrying the summon table id set in the inspector.
 */
using UnityEngine;

public class FishingFieldSummonGroup : MonoBehaviour
{
    [SerializeField]
    private int m_summonTableId;
    public int summonTableId
    {
        get { return m_summonTableId; }
    }

    public FishingFieldSummonGroup()
    {
    }
}
