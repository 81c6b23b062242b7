/*
 * Plays the given resource id as a sound effect through the SoundManager singleton.
 */
using UnityEngine;

public class AnimationEventSoundEffect : MonoBehaviour
{
    public void onPlaySound(eResource id) {
        NLib.MonoSingleton<SoundManager>.instance.play(id, SoundType.SE);
    }
}
