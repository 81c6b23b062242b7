/*
 * Message types that act on the player's fish hook in the play scene. Each does its work inside
 * the constructor that takes game arguments, so creating the object applies the effect at once;
 * the (priority, delay) constructors only pass those values to Msg. Most look the scene up with
 * tryGetCurrentScene for eScene.Play and do nothing when it fails. MsgRefreshHookEffectByVaildate
 * builds one MsgSetActiveHookEffect per ability and queues it on GameMsgManager.
 */
using UnityEngine;
using NLib;

/// <summary>
/// 유효성검사후 이펙트 갱신
/// </summary>
public class MsgRefreshHookEffectByVaildate : Msg
{
    public MsgRefreshHookEffectByVaildate(int _priority, float _delay) : base(_priority, _delay) { }

    public MsgRefreshHookEffectByVaildate() : base((int)eMsgPriority.None, 0f)
    {
        // Each effect is already applied while its message is constructed here, before addMsg.
        // BaitGrade runs first and may re-enable the hide-bait effect, which the HideBait message
        // then sets again from the same equip state.
        MonoSingleton<GameMsgManager>.instance.addMsg(new MsgSetActiveHookEffect(eAbilityType.BaitGrade, NonMonoSingleton<User>.instance.userOptionItem.isEquip(eAbilityType.BaitGrade)));
        MonoSingleton<GameMsgManager>.instance.addMsg(new MsgSetActiveHookEffect(eAbilityType.BaitGuard, NonMonoSingleton<User>.instance.userOptionItem.isEquip(eAbilityType.BaitGuard)));
        MonoSingleton<GameMsgManager>.instance.addMsg(new MsgSetActiveHookEffect(eAbilityType.HideBait, NonMonoSingleton<User>.instance.userOptionItem.isEquip(eAbilityType.HideBait)));
        MonoSingleton<GameMsgManager>.instance.addMsg(new MsgSetActiveHookEffect(eAbilityType.Fish, NonMonoSingleton<User>.instance.userOptionItem.isEquip(eAbilityType.Fish)));
    }
}

/// <summary>
/// 단일 이펙트 활성화/비활성화
/// </summary>
public class MsgSetActiveHookEffect : Msg
{
    public MsgSetActiveHookEffect(int _priority, float _delay) : base(_priority, _delay) { }

    public MsgSetActiveHookEffect(eAbilityType type, bool active) : base((int)eMsgPriority.None, 0f)
    {
        PlayScene scene;
        if (MonoSingleton<GameSceneManager>.instance.tryGetCurrentScene<PlayScene>(eScene.Play, out scene))
        {
            var fishHook = scene.fishingMgr.player.fishHook;
            // Ability types without a case here are ignored.
            switch (type)
            {
                case eAbilityType.BaitGuard:
                    {
                        fishHook.setActiveBaitGuardEffect(active);
                        break;
                    }
                case eAbilityType.HideBait:
                    {
                        fishHook.setActiveHideBaitEffect(active);
                        break;
                    }
                case eAbilityType.BaitGrade:
                    {
                        // Turning BaitGrade off changes nothing here; the bait size is reset by
                        // MsgResetHookEffect instead.
                        if (active)
                        {
                            float value;
                            NonMonoSingleton<User>.instance.userOptionItem.tryGetEquipAbilityValue(type, out value);
                            // A value of 0 or less leaves the bait size as it is. Casting the
                            // float to eSizeType drops the fraction, so 2.0 becomes the enum value
                            // 2.
                            if (0f < value)
                            {
                                NonMonoSingleton<User>.instance.userStatus.eBaitSize = (eSizeType)value;
                                if (NonMonoSingleton<User>.instance.userOptionItem.isEquip(eAbilityType.HideBait))
                                {
                                    fishHook.setActiveHideBaitEffect(active);
                                }
                            }
                        }
                        break;
                    }
                case eAbilityType.Fish:
                    {
                        fishHook.setActiveSpecialHookEffect(active);
                        break;
                    }
            }
        }
    }
}

/// <summary>
/// 모든 이펙트 리셋
/// </summary>
public class MsgResetHookEffect : Msg
{
    public MsgResetHookEffect(int _priority, float _delay) : base(_priority, _delay) { }

    public MsgResetHookEffect() : base((int)eMsgPriority.None, 0f)
    {
        PlayScene scene;
        if (MonoSingleton<GameSceneManager>.instance.tryGetCurrentScene<PlayScene>(eScene.Play, out scene))
        {
            var fishHook = scene.fishingMgr.player.fishHook;
            // Clears the bait size and all three hook effects in one step.
            NonMonoSingleton<User>.instance.userStatus.resetBaitSize();
            fishHook.setActiveBaitGuardEffect(false);
            fishHook.setActiveHideBaitEffect(false);
            fishHook.setActiveSpecialHookEffect(false);
        }
    }
}

public class MsgRespawnHangedFish : Msg
{
    public MsgRespawnHangedFish(int _priority, float _delay) : base(_priority, _delay) { }

    public MsgRespawnHangedFish() : base((int)eMsgPriority.None, 0f)
    {
        PlayScene scene;
        if (MonoSingleton<GameSceneManager>.instance.tryGetCurrentScene<PlayScene>(eScene.Play, out scene))
        {
            var fishHook = scene.fishingMgr.player.fishHook;
            if (fishHook.hangedFish != null)
            {
                fishHook.hangedFish.reserveRespawn();
                // Cleared after reserveRespawn so a repeated message cannot reserve the same fish
                // again.
                fishHook.hangedFish = null;
            }
        }
    }
}

/// <summary>
/// 미끼 색깔 갱신
/// </summary>
public class MsgRefreshBaitColor : Msg
{
    public MsgRefreshBaitColor(int _priority, float _delay) : base(_priority, _delay) { }

    public MsgRefreshBaitColor(eSizeType type) : base((int)eMsgPriority.None, 0f)
    {
        // Unlike the others, this takes the current scene as a PlayScene without naming
        // eScene.Play, and skips work when it is null or has no hook.
        PlayScene scene = MonoSingleton<GameSceneManager>.instance.getCurrentScene<PlayScene>();
        if (scene != null)
        {
            var fishHook = scene.fishingMgr.player.fishHook;
            if(fishHook != null)
            {
                fishHook.setColorBySizeType(type);
            }
        }
    }
}

public class MsgPopDisappearEffect : Msg
{
    public MsgPopDisappearEffect(int _priority, float _delay) : base(_priority, _delay) { }

    public MsgPopDisappearEffect() : base((int)eMsgPriority.None, 0f)
    {
        PlayScene scene;
        if (MonoSingleton<GameSceneManager>.instance.tryGetCurrentScene<PlayScene>(eScene.Play, out scene))
        {
            var fishHook = scene.fishingMgr.player.fishHook;
            if(fishHook != null)
            {
                GameBasePool pool = MonoSingleton<GamePoolManager>.instance.pop<GameBasePool>(ePool.DisappearEffect);
                if(pool != null)
                {
                    // Parenting to the hook makes the effect follow it from the hook's position; a
                    // null pop is skipped.
                    pool.transform.parent = fishHook.transform;
                    pool.transform.position = fishHook.position;
                }
            }
        }
    }
}
