/*
 * Makes a platform crumble once the player lands on it: its children shake, then fall, and then
 * the platform either comes back after resetTime seconds or stays inactive. The steps are chained
 * by callback names passed to ActionTools. Only the first child carries a callback, so each step
 * runs once.
 */
using UnityEngine;
using Evtador.Event;

public class PlatformBrokenScript : ItemBaseScript
{
    private float time;
    public bool isRenewable = true;
    private bool isInReset;
    /// <summary>
    /// Both arrays are indexed by child position, so the platform may have at most four children.
    /// </summary>
    private float[] ys = { .03f, -.04f, .1f, -.1f };
    private float[] downY = { 1f, 2.6f, 2f, 1.5f };
    public float destroyTime = 1f;
    private float resetTime = 2f;

    // Use this for initialization
    public override void awake()
    {
        type = ItemType.platform;
        LevelAttribute.on_reset += reset;
        FastReset.on_reset += reset;
    }

    public void OnDestroy()
    {
        LevelAttribute.on_reset -= reset;
        FastReset.on_reset -= reset;
    }
    
    protected override void hitPlayer(Collision collision)
    {
        // Only a contact whose normal has a y below -0.2 starts the break, so a contact with a
        // near-flat normal, such as a side bump, does not.
        if (collision.contacts[0].normal.y < -.2f)
        {
            beginBreak();
        }
    }

    public void beginBreak()
    {
        int i = 0;
        foreach (Transform child in transform)
        {
            // destroyTime / .1f turns the default 1 second into 10 for the shake call, and each
            // child shakes by twice its ys entry.
            ActionTools.platformBreakAction(child.gameObject, ys[i] * 2f, destroyTime / .1f, i == 0 ? gameObject : null,
                                            i == 0 ? "brake" : string.Empty);
            i++;
        }
    }

    void brake()
    {
        // As a trigger, the collider no longer holds the player up while the pieces fall.
        collider.isTrigger = true;
        int i = 0;
        foreach (Transform child in transform)
        {
            ActionTools.platformBreakDownAction(child.gameObject, -downY[i] * 10, i == 0 ? gameObject : null,
                                                i == 0 ? "downEnd" : string.Empty);
            i++;
        }
    }

    public void Update()
    {
        if (isInReset)
        {
            time += Time.deltaTime;

            if (time > resetTime)
            {
                time = 0;
                isInReset = false;
                reset();
            }
        }
    }

    void downEnd()
    {
        foreach (Transform child in transform)
        {
            child.gameObject.active = false;
        }
        if (isRenewable)
        {   
            // Update counts up to resetTime, which is 2 seconds, and then calls reset.
            isInReset = true;
        }
        else
        {
            this.gameObject.active = false;
        }
    }

    public void reset()
    {
        collider.isTrigger = false;
        this.gameObject.active = true;
        foreach (Transform child in transform)
        {
            child.gameObject.active = true;
            iTween.Stop(child.gameObject);
            child.localPosition = Vector3.zero;
        }
    }
}
