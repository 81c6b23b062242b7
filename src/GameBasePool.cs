/*
 * Pooled object that hands itself back to the GamePoolManager singleton when pushed.
 */
using UnityEngine;
using NLib;

public class GameBasePool : BasePool
{
    protected override void pushPool()
    {
        MonoSingleton<GamePoolManager>.instance.push(this);
    }
}
