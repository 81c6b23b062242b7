using System;
using DG.Tweening;
using NLib;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A chest icon that flies from where the chest was picked up to its notificator icon, then
/// reports the arrival and removes itself.
/// </summary>
public class UIChestGainEvent : MonoBehaviour
{
    const float MoveTime = 0.6f;
    const float Interval = 0.1f;

    /// <summary>
    /// Flies count icons of the chest, one every 0.1 s; arriveCallback runs once, when the last
    /// one arrives. The icons go under the play scene's gain item holder when there is one.
    /// </summary>
    public static void create(Vector3 from, Vector3 to, int chestTableId, int count, Action arriveCallback)
    {
        ChestRow chestRow = NonMonoSingleton<GameTableManager>.instance.getRow<ChestRow>(eTable.Chest, chestTableId);
        Sprite sprite = chestRow != null ? MonoSingleton<ResourceManager>.instance.getSprite(chestRow.closeSpriteName) : null;

        Transform holder = null;
        PlayScene playScene;
        if (MonoSingleton<GameSceneManager>.instance.tryGetCurrentScene<PlayScene>(eScene.Play, out playScene))
        {
            holder = playScene.getUI<UIPlayScene>().gainItemHolder;
        }

        for (int i = 0; i < count; ++i)
        {
            var go = new GameObject("UIChestGainEvent");
            go.transform.SetParent(holder, false);
            go.transform.position = from;
            go.AddComponent<Image>().sprite = sprite;
            var gainEvent = go.AddComponent<UIChestGainEvent>();

            bool isLast = i == count - 1;
            go.transform.DOMove(to, MoveTime).SetDelay(i * Interval).SetEase(Ease.InQuad).OnComplete(() =>
            {
                Destroy(gainEvent.gameObject);
                if (isLast && arriveCallback != null)
                {
                    arriveCallback();
                }
            });
        }
    }
}
