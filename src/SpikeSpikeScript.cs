/*
 * Injures the player at the spike's position on contact. On Start, its item type is set to spike.
 */
using UnityEngine;
using Evtador.Event;

public class SpikeSpikeScript : ItemBaseScript
{
    public void Start()
    {
        type = ItemType.spike;
    }

    protected override void hitPlayer(Collider collision)
    {
        Controller.instance.injure(this.transform.position);
    }
}
