/*
 * Touching the sea reports a hitSea state change to the shared game state.
 */
using UnityEngine;
using Evtador.Event;
using jalriNor.Unity;

public class SeaScript : ItemBaseScript
{
    protected override void init()
    {
        type = ItemType.platform;
    }

    protected override void hitPlayer(Collider p)
    {
        SingletonScript<SingletonAttribute>.Instance.stateChange(eventType.hitSea);
    }
}
