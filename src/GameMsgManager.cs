/*
 * Game-wide message manager whose initialize hands the msg oneTimeProcessCount from GameSettings
 * to the base manager.
 */
using UnityEngine;
using UnityEngine.Events;
using NLib;
using NLib.Loading;
using NLib.Utils;

public class GameMsgManager : UnityMsgManager<GameMsgManager>
{

    public GameMsgManager() { }

    public void initialize()
    {
        base.initialize(GameSettings.instance.msg.oneTimeProcessCount);
    }
}
