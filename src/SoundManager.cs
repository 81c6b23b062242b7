/*
 * Plays, pauses and stops game audio through two speaker pools, one for background music and one
 * for sound effects, which initialize builds under the serialized holder transforms. Each resource
 * id's clip is fetched from ResourceManager on first use and cached as a SoundPackage. Background
 * music switches through DOTween volume fades. Sound effects take the first free speaker and thin
 * out copies of the same sound beyond a limit. Playback waits until GameAdsManager reports
 * isClosed, and playBgmList runs a per-frame coroutine that moves to the next track when the
 * current one ends.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SoundManager : NLib.MonoSingleton<SoundManager>
{
    public const int MAX_BGM_POOL_SIZE = 1;
    public const int MAX_SE_POOL_SIZE = 20;

    /// <summary>
    /// Cache of loaded clips by resource id; an id's entry keeps the SoundType it was first played
    /// with.
    /// </summary>
    private Dictionary<int, SoundPackage> m_soundPackages = new Dictionary<int, SoundPackage>();
    [SerializeField] Transform m_bgmHolder;
    [SerializeField] Transform m_seHolder;
    [SerializeField] List<Speaker> m_bgmSpeakerPool = new List<Speaker>();
    [SerializeField] List<Speaker> m_seSpeakerPool = new List<Speaker>();

    /// <summary>
    /// Category switches that setSpeaker reads when a sound starts and that setActiveBgm and
    /// setActiveSE apply to existing speakers.
    /// </summary>
    private bool m_isActiveBgm = true;
    private bool m_isActiveSE = true;

    private Coroutine m_coCheckRandomBgm;

    /// <summary>
    /// Playlist state: the track ids, the coroutine watching the BGM speaker, and the index of the
    /// track now playing.
    /// </summary>
    private List<int> m_bgmList = new List<int>();
    private Coroutine m_coroutineCheckBgmList;
    private int m_bgmListIndex = 0;

    /// <summary>
    /// Must run before any play call; with empty pools the BGM loop finds no speaker and the SE
    /// loop finds no free one, so nothing sounds.
    /// </summary>
    public void initialize()
    {
        NLib.Console.assert(m_bgmHolder != null);
        NLib.Console.assert(m_seHolder != null);

        initializePool(MAX_BGM_POOL_SIZE, SoundType.Bgm);
        initializePool(MAX_SE_POOL_SIZE, SoundType.SE);
    }

    private void initializePool(int size, SoundType type)
    {
        for (int i = 0; i < size; ++i)
        {
            if (type == SoundType.Bgm)
            {
                GameObject go = new GameObject("Bgm_Speaker");
                go.transform.SetParent(m_bgmHolder);

                // The AudioSource is added before Speaker so that Speaker.Awake, which runs as the
                // component is added to an active object, finds it instead of adding a second one.
                go.AddComponent<AudioSource>();

                Speaker speaker = go.AddComponent<Speaker>();
                speaker.m_sound.playOnAwake = false;
                speaker.m_sound.loop = false;
                speaker.m_resId = 0;
                m_bgmSpeakerPool.Add(speaker);
            }
            else if (type == SoundType.SE)
            {
                GameObject go = new GameObject("SE_Speaker");
                go.transform.SetParent(m_seHolder);

                go.AddComponent<AudioSource>();

                Speaker speaker = go.AddComponent<Speaker>();
                speaker.m_sound.playOnAwake = false;
                speaker.m_sound.loop = false;
                speaker.m_resId = 0;
                m_seSpeakerPool.Add(speaker);
            }
        }
    }

    /// <summary>
    /// The public entry points pass true, so a direct BGM request stops any running playlist
    /// watcher.
    /// </summary>
    public void play(int resId, SoundType type, float prevFadeOut = 0, float curFadeIn = 0, bool loop = false, int sameCount = 3)
    {
        play(true, resId, type, prevFadeOut, curFadeIn, loop, sameCount);
    }

    public void play(eResource resId, SoundType type, float prevFadeOut = 0, float curFadeIn = 0, bool loop = false, int sameCount = 3)
    {
        play(true, (int)resId, type, prevFadeOut, curFadeIn, loop, sameCount);
    }

    private void play(bool forceStopBgmList, int resId, SoundType type, float prevFadeOut = 0, float curFadeIn = 0, bool loop = false, int sameCount = 3)
    {
        // Id 0 means no sound and returns before any lookup.
        if(resId == 0)
        {
            return;
        }

        SoundPackage package = null;
        if (!m_soundPackages.TryGetValue(resId, out package))
        {
            AudioClip ac = NLib.MonoSingleton<ResourceManager>.instance.getResource<AudioClip>(resId);
            NLib.Console.assert(ac != null);

            package = new SoundPackage(ac, type);
            m_soundPackages.Add(resId, package);
        }

        if (type == SoundType.Bgm)
        {
            // Playlist calls pass false here, so coCheckBgmList does not stop itself when it
            // starts the next track.
            if (forceStopBgmList && m_coroutineCheckBgmList != null)
            {
                base.StopCoroutine(m_coroutineCheckBgmList);
            }

            // Every branch breaks, so only the first BGM speaker is ever used; with
            // MAX_BGM_POOL_SIZE at 1 that is the whole pool.
            foreach (Speaker speaker in m_bgmSpeakerPool)
            {
                if (speaker.m_sound.clip == null)
                {
                    setSpeaker(type, resId, speaker, package, curFadeIn, loop);
                    break;
                }

                if (speaker.m_sound.isPlaying)
                {
                    // DOKill drops tweens still running on this source, and the new clip is set
                    // only when the fade-out completes. SetUpdate(true) makes the fade ignore
                    // Unity's time scale.
                    speaker.m_sound.DOKill();
                    speaker.m_sound.DOFade(0, prevFadeOut).SetUpdate(true).onComplete = () =>
                    {
                        setSpeaker(type, resId, speaker, package, curFadeIn, loop);
                    };

                    break;
                }
                else
                {
                    setSpeaker(type, resId, speaker, package, curFadeIn, loop);
                    break;
                }
            }
        }
        else if (type == SoundType.SE)
        {
            List<Speaker> sameSpeakers = new List<Speaker>();
            foreach (Speaker speaker in m_seSpeakerPool)
            {
                // Finished speakers (stopped, back at the start) drop their clip so the check below
                // treats them as free; a paused one keeps its clip and its place.
                if (!speaker.m_sound.isPlaying && speaker.m_sound.timeSamples == 0)
                {
                    speaker.m_sound.clip = null;
                }

                // The first free speaker takes the new sound and ends the scan, so speakers after
                // it are neither freed nor counted. If no speaker is free, the sound does not play
                // on this call.
                if (speaker.m_sound.clip == null)
                {
                    setSpeaker(type, resId, speaker, package, curFadeIn, loop);
                    break;
                }
                else
                {
                    if (speaker.m_resId == resId)
                    {
                        sameSpeakers.Add(speaker);
                    }

                    // Once more than sameCount busy copies have been seen, the copy furthest into
                    // its clip is faded out. With sameCount 3, the fourth copy found triggers
                    // this, and ties go to the later copy because of <=. Removing that copy brings
                    // the count back to sameCount, so a fifth copy triggers again.
                    if (sameCount < sameSpeakers.Count)
                    {
                        int lastSamples = 0;
                        int stopSpeakerIdx = 0;
                        for (int i = 0; i < sameSpeakers.Count; ++i)
                        {
                            if (lastSamples <= sameSpeakers[i].m_sound.timeSamples)
                            {
                                lastSamples = sameSpeakers[i].m_sound.timeSamples;
                                stopSpeakerIdx = i;
                            }
                        }

                        var stopSpeaker = sameSpeakers[stopSpeakerIdx];
                        stopSpeaker.m_sound.DOKill();
                        // The culled speaker keeps its clip until the fade completes, so it is not
                        // free for the sound requested in this same call.
                        stopSpeaker.m_sound.DOFade(0, prevFadeOut).SetUpdate(true).onComplete = () =>
                        {
                            stopSpeaker.m_sound.Stop();
                            stopSpeaker.m_sound.clip = null;
                        };
                        sameSpeakers.Remove(stopSpeaker);
                    }
                }
            }
        }
    }

    private void setSpeaker(SoundType type, int resId, Speaker speaker, SoundPackage package, float curFadeIn, bool loop = false)
    {
        System.Action callback = () =>
        {
            speaker.m_resId = resId;
            speaker.m_sound.clip = package.Clip;
            speaker.m_sound.loop = loop;

            // Fading to 1 starts from the current volume, so after a BGM fade-out the new track
            // rises from 0 over curFadeIn. A muted category is set to 0 and held there.
            if (type == SoundType.Bgm && m_isActiveBgm)
            {
                speaker.m_sound.DOFade(1, curFadeIn).SetUpdate(true);
            }
            else if (type == SoundType.Bgm && !m_isActiveBgm)
            {
                speaker.m_sound.volume = 0;
                speaker.m_sound.DOFade(0, curFadeIn).SetUpdate(true);
            }

            if (type == SoundType.SE && m_isActiveSE)
            {
                speaker.m_sound.DOFade(1, curFadeIn).SetUpdate(true);
            }
            else if (type == SoundType.SE && !m_isActiveSE)
            {
                speaker.m_sound.volume = 0;
                speaker.m_sound.DOFade(0, curFadeIn).SetUpdate(true);
            }

            speaker.m_sound.Play();
        };

        // While GameAdsManager does not report isClosed, each call starts its own coPlayWait,
        // which polls once per frame and applies the start afterwards.
        if (NLib.MonoSingleton<GameAdsManager>.instance.isClosed)
        {
            callback.Invoke();
        }
        else
        {
            base.StartCoroutine(coPlayWait(callback));
        }
    }

    private IEnumerator coPlayWait(System.Action callback)
    {
        while (!NLib.MonoSingleton<GameAdsManager>.instance.isClosed)
        {
            yield return null;
        }
        if (callback != null)
        {
            callback();
        }
    }

    public void stop(eResource resId, float curFadeIn = 0)
    {
        stop((int)resId, curFadeIn);
    }

    /// <summary>
    /// Only the first speaker with this res id is faded; any other copies keep playing. A sound
    /// effect's finished copy is passed over.
    /// </summary>
    public void stop(int resId, float curFadeIn = 0)
    {
        // BGM speakers match on id whether or not they are playing; the faded speaker keeps its
        // clip and m_resId.
        foreach (Speaker speaker in m_bgmSpeakerPool)
        {
            if (speaker.m_resId == resId)
            {
                speaker.m_sound.DOFade(0, curFadeIn).SetUpdate(true).onComplete = () =>
                {
                    speaker.m_sound.Stop();
                };
                return;
            }
        }

        foreach (Speaker speaker in m_seSpeakerPool)
        {
            if (speaker.m_resId == resId && speaker.m_sound.isPlaying)
            {
                speaker.m_sound.DOFade(0, curFadeIn).SetUpdate(true).onComplete = () =>
                {
                    speaker.m_sound.Stop();
                };
                return;
            }
        }
    }

    public void stop(SoundType type, float curFadeIn = 0)
    {
        if (type == SoundType.Bgm)
        {
            foreach (Speaker speaker in m_bgmSpeakerPool)
            {
                speaker.m_sound.DOFade(0, curFadeIn).SetUpdate(true).onComplete = () =>
                {
                    speaker.m_sound.Stop();
                };
            }
        }
        else if (type == SoundType.SE)
        {
            // Sound effects stop at once and curFadeIn is not used for them; a stopped speaker
            // keeps its clip until the next SE play scan finds it stopped at position 0 and frees
            // it.
            foreach (Speaker speaker in m_seSpeakerPool)
            {
                speaker.m_sound.Stop();
            }
        }
    }

    public void pause(eResource resId)
    {
        pause((int)resId);
    }

    /// <summary>
    /// Pauses only the first speaker with this id, checking the BGM pool before the SE pool.
    /// </summary>
    public void pause(int resId)
    {
        foreach (Speaker speaker in m_bgmSpeakerPool)
        {
            if (speaker.m_resId == resId)
            {
                speaker.m_sound.Pause();
                return;
            }
        }

        foreach (Speaker speaker in m_seSpeakerPool)
        {
            if (speaker.m_resId == resId)
            {
                speaker.m_sound.Pause();
                return;
            }
        }
    }

    public void pause(SoundType type)
    {
        if (type == SoundType.Bgm)
        {
            foreach (Speaker speaker in m_bgmSpeakerPool)
            {
                speaker.m_sound.Pause();
            }
        }
        else if (type == SoundType.SE)
        {
            foreach (Speaker speaker in m_seSpeakerPool)
            {
                speaker.m_sound.Pause();
            }
        }
    }

    public void pauseAll()
    {
        foreach (Speaker speaker in m_bgmSpeakerPool)
        {
            speaker.m_sound.Pause();
        }

        foreach (Speaker speaker in m_seSpeakerPool)
        {
            speaker.m_sound.Pause();
        }
    }

    public void unPause(SoundType type)
    {
        if (type == SoundType.Bgm)
        {
            foreach (Speaker speaker in m_bgmSpeakerPool)
            {
                speaker.m_sound.UnPause();
            }
        }
        else if (type == SoundType.SE)
        {
            foreach (Speaker speaker in m_seSpeakerPool)
            {
                speaker.m_sound.UnPause();
            }
        }
    }

    public void unPauseAll()
    {
        foreach (Speaker speaker in m_bgmSpeakerPool)
        {
            speaker.m_sound.UnPause();
        }

        foreach (Speaker speaker in m_seSpeakerPool)
        {
            speaker.m_sound.UnPause();
        }
    }

    public void setActiveAll(bool active)
    {
        setActiveBgm(active);
        setActiveSE(active);
    }

    /// <summary>
    /// Sets volume directly on every BGM speaker; the flag also decides whether tracks started
    /// later fade in or stay at 0.
    /// </summary>
    public void setActiveBgm(bool active)
    {
        m_isActiveBgm = active;

        if (m_isActiveBgm)
        {
            foreach (var speaker in m_bgmSpeakerPool)
            {
                speaker.m_sound.volume = 1;
            }
        }
        else
        {
            foreach (var speaker in m_bgmSpeakerPool)
            {
                speaker.m_sound.volume = 0;
            }
        }
    }

    public void setActiveSE(bool active)
    {
        m_isActiveSE = active;

        if (m_isActiveSE)
        {
            foreach (var speaker in m_seSpeakerPool)
            {
                speaker.m_sound.volume = 1;
            }
        }
        else
        {
            foreach (var speaker in m_seSpeakerPool)
            {
                speaker.m_sound.volume = 0;
            }
        }
    }

    /// <summary>
    /// Replaces the playlist and starts its first track. With no ids the list is emptied but a
    /// running watcher is not stopped; it keeps polling and skips its step while the list is empty.
    /// </summary>
    public void playBgmList(params int[] args)
    {
        m_bgmList.Clear();
        m_bgmListIndex = 0;

        if (0 < args.Length)
        {
            for (int i = 0; i < args.Length; ++i)
            {
                m_bgmList.Add(args[i]);
            }

            if (m_coroutineCheckBgmList != null)
            {
                StopCoroutine(m_coroutineCheckBgmList);
            }

            play(false, m_bgmList[m_bgmListIndex], SoundType.Bgm);
            m_coroutineCheckBgmList = StartCoroutine(coCheckBgmList());
        }
    }

    private IEnumerator coCheckBgmList()
    {
        while (true)
        {
            // A finished clip is detected by its sample position reaching the clip length, or by
            // the speaker having stopped with its position back at the start (a paused track keeps
            // its position); the index then wraps, so 3 tracks play 0,1,2,0. While an ad holds the
            // first track back the speaker has no clip yet.
            var curPos = m_bgmSpeakerPool[0].m_sound.timeSamples;
            var clip = m_bgmSpeakerPool[0].m_sound.clip;

            if (clip != null && (clip.samples <= curPos || (curPos == 0 && !m_bgmSpeakerPool[0].m_sound.isPlaying)) && 0 < m_bgmList.Count)
            {
                m_bgmListIndex = (m_bgmListIndex + 1) % m_bgmList.Count;
                // Each advance goes through the BGM fade path with the default 0 fade times, so
                // the tracks switch without a fade.
                play(false, m_bgmList[m_bgmListIndex], SoundType.Bgm);
            }

            yield return null;
        }
    }
}
