/*
 * Holds an AudioClip together with its SoundType, both fixed at construction and read-only
 * afterwards.
 */
using UnityEngine;

public class SoundPackage
{
    AudioClip m_clip;
    SoundType m_type;

    public SoundPackage(AudioClip clip, SoundType type) {
        m_clip = clip;
        m_type = type;

    }

    public AudioClip Clip {
        get { return m_clip; }
    }

    public SoundType Type {
        get { return m_type; }
    }
}
