/*
 * Holds an inspector-set size, one by default. No code here reads it.
 */
using UnityEngine;

public class DisplayDummy : MonoBehaviour
{
    [SerializeField]
    private Vector3 m_size = Vector3.one;
}
