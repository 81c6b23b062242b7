/*
 * Message that sets the current PlayScene's play state with any extra arguments as soon as it is
 * constructed; with no current PlayScene it does nothing.
 */
using UnityEngine;
using NLib;

/// <summary>
/// 낚시 시나리오 변경
/// </summary>
public class MsgSetPlayState : Msg
{
    public MsgSetPlayState(int _priority, float _delay) : base(_priority, _delay) { }

    public MsgSetPlayState(PlayStateMachine.eCase state, params object[] args) : base((int)eMsgPriority.None, 0f)
    {
        var scene = NLib.MonoSingleton<GameSceneManager>.instance.getCurrentScene<PlayScene>();
        if (scene != null)
        {
            scene.setStateCase(state, args);
        }
    }
}
