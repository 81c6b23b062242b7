/*
 * Plays the sound effect whose resource id a UI event passes in.
 */
using NLib;
using UnityEngine;

public class UIClickSoundEffect : MonoBehaviour
{
    public void onPlay(int id)
    {
        SoundManager.instance.play((eResource)id, SoundType.SE);
    }
}
