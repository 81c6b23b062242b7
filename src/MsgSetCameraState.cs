/*
 * Message that, as soon as it is constructed, switches the play scene's camera controller to the
 * given state and target with any extra arguments; with no current PlayScene it does nothing.
 */
using UnityEngine;
using NLib;

/// <summary>
/// 카메라 변경
/// </summary>
public class MsgSetCameraState : Msg
{
    public MsgSetCameraState(int _priority, float _delay) : base(_priority, _delay) { }

    public MsgSetCameraState(CameraController.eCamera type, Transform target, params object[] args) : base((int)eMsgPriority.None, 0f)
    {
        PlayScene scene = NLib.MonoSingleton<GameSceneManager>.instance.getCurrentScene<PlayScene>();
        if (scene != null)
        {
            var camera = scene.cameraController;
            camera.setStateCase(type, target, args);
        }
    }
}
