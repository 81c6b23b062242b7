/*
 * Waits frame by frame until the player's acceleration falls to 0.35 or below, then opens the
 * observe map window. Completion and fade-out happen only when that window's callback runs.
 * Outside the play scene the coroutine just ends and the tutorial stays open.
 */
using DG.Tweening;
using NLib;
using System.Collections;
using UnityEngine;

public class ObserveFishTutorial : Tutorial
{
    [SerializeField]
    private DOTweenPath m_observePathPrefab;

    private void Awake()
    {
        Console.assert(m_observePathPrefab != null);
    }

    public override void initialize(TutorialCreateData createData)
    {
        base.initialize(createData);
    }

    protected override void begin()
    {
        StartCoroutine(coWait());
    }

    IEnumerator coWait()
    {
        PlayScene scene;
        if (MonoSingleton<GameSceneManager>.instance.tryGetCurrentScene<PlayScene>(eScene.Play, out scene))
        {
            while (0.35 < scene.fishingMgr.player.acceleration)
            {
                yield return null;
            }

            MonoSingleton<GameUIManager>.instance.openObserveMapWindow(
                () =>
                {
                    complete();
                    close();
                });
        }
        yield break;
    }
}
