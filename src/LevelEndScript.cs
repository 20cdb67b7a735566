/*
 * Ends the level when a trigger collider tagged player enters it, raising levelEnd only while the
 * game is in its playing state.
 */
using UnityEngine;
using Evtador.Event;
using jalriNor.Unity;

/// <summary>
/// 终点 到达时过关
/// </summary>
public class LevelEndScript : ItemBaseScript
{
    protected override void hitPlayer(Collider other)
    {
        //主角的控制器和触发器都会碰到终点，只过关一次
        if (!SingletonScript<SingletonAttribute>.Instance.isPlaying) return;
        SingletonScript<SingletonAttribute>.Instance.stateChange(eventType.levelEnd);
    }
}
