/*
 * Teleports the player who touches this portal. A coroutine pulls the player to a point above the
 * portal, then spins and shrinks it. It then passes the destination's position and facing to
 * Controller.portal and to a cameraChange message. isInAction blocks a second trip while one is
 * running.
 */
using UnityEngine;
using System.Collections;
using Evtador.Event;
using System.Collections.Generic;

public class ProtalScript : ItemBaseScript
{
    private bool isInAction;
    public GameObject destination;
    private static int count;
    
    public override void awake()
    {
        type = ItemType.protal;
    }

    protected override void hitPlayer(Collider other)
    {
        if (destination != null && !isInAction)
        {
            isInAction = true;
            count++;
            StartCoroutine(flushTheToilet());
        }
    }

    IEnumerator flushTheToilet()
    {
        GameObject player = Controller.instance.gameObject;
        if (player != null)
        {
            Controller.instance.flushTheToilet();
            float time = 2;
            while (time > 0)
            {
                time -= Time.deltaTime;
                // Pulls the player toward the point 2 units above the portal at 20 units per
                // second, for up to 2 seconds.
                player.transform.position = Vector3.MoveTowards(player.transform.position,
                                                                    this.transform.position + new Vector3(0, 2, 0),
                                                                    Time.deltaTime * 20);
                // Once the player is within 0.01 of the portal on x and z, and within 2.01 of it
                // on y, the player is snapped to the point and the pull ends early.
                if (Mathf.Abs(player.transform.position.x - this.transform.position.x) < 0.01f)
                {
                    if (Mathf.Abs(player.transform.position.z - this.transform.position.z) < .01f)
                    {
                        if (Mathf.Abs(player.transform.position.y - this.transform.position.y) < 2.01f)
                        {
                            time = 0;
                            player.transform.position = this.transform.position + new Vector3(0, 2, 0);
                        }
                    }
                }


                yield return null;
            }

            time = 2;
            GameObject go = new GameObject();
            go.transform.position = player.transform.position;
            // Parenting the player under a new object at scale 1 lets the shrink act on the player
            // without changing the player's own scale.
            player.transform.parent = go.transform;
            Vector3 scale = go.transform.localScale;
            Vector3 to = new Vector3(.1f, .1f, .1f);
            while (time > 0)
            {
                time -= Time.deltaTime;

                player.transform.Rotate(Vector3.up, 450 * Time.deltaTime);
                player.transform.position = this.transform.position + new Vector3(0, 2, 0);

                go.transform.localScale = Vector3.MoveTowards(go.transform.localScale, to, 1 * Time.deltaTime);

                // The scale falls by 1 per second starting from 1, so the 0.12 cutoff ends this
                // phase after about 0.88 seconds, before the 2 second limit.
                if (go.transform.localScale.x < .12f)
                {
                    time = 0;
                }

                yield return null;
            }

            // The scale is restored before unparenting. Unity keeps the world scale when a child
            // is unparented, so doing it the other way round would leave the player at about a
            // tenth of its size.
            go.transform.localScale = scale;

            player.transform.parent = null;
            Destroy(go);

            Controller.instance.liftABan();

            ProtalDestinationScript p = destination.GetComponent<ProtalDestinationScript>();
	        if (p != null)
	        {
	            Controller.instance.portal(p.forward, destination.transform.position);
	            MessageManager<MessageType>.sendMessage(MessageType.cameraChange, type, 
                                                                                p.forward, destination.transform.position,p.angleForCamera,p.distance);
	        }
            isInAction = false;

            yield return null;
        }

        yield return null;
    }

}
