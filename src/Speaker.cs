/*
 * Holds a sound's resource id and the AudioSource it plays through, adding one if absent.
 */
using NLib;
using UnityEngine;

public class Speaker : MonoBehaviour
{
    public int m_resId;
    public AudioSource m_sound;

    private void Awake()
    {
        m_sound = GetComponent<AudioSource>();
        if (!m_sound)
        {
            m_sound = gameObject.AddComponent<AudioSource>();
        }
    }
}
