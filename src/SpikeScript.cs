/*
 * Moves a spike through a down, middle, up cycle on fixed timers, or holds it in its starting
 * state when isFlexible is off. Each state change translates the spike along its local up axis.
 * The steps of -4, +2.5 and +1.5 add up to zero, so the spike returns to the same height every
 * cycle.
 */
using UnityEngine;

public class SpikeScript : MonoBehaviour
{
    public spikeState defaultState;
    private spikeState activeState;
    public bool isFlexible;
    public float upTime = 2;
    public float downTime = 2;  
    private float middleTime;
    public GameObject spike;
    private float interval;

    public void Awake()
    {
        if (spike != null)
        {
            if (defaultState == spikeState.down)
            {
                // A spike that starts down is lowered 4 here, so its position matches activeState.
                spike.transform.Translate(Vector3.up * -4);
            }
        }
        activeState = defaultState;
    }

    public void FixedUpdate()
    {
        if(!isFlexible || spike==null)
        {
            return;
        }
        interval += Time.deltaTime;

        if (activeState == spikeState.up)
        {
            if (interval >= upTime)
            {
                spike.transform.Translate(Vector3.up * -4);
                activeState = spikeState.down;
                interval = 0;
            }
        }
        else if (activeState == spikeState.down)
        {
            if (interval >= downTime)
            {
                spike.transform.Translate(Vector3.up * 2.5f);
                activeState = spikeState.middle;
                interval = 0;
            }
        }
        else if (activeState == spikeState.middle)
        {
            // middleTime is never set, so it stays 0 and the middle stop lasts a single fixed
            // step.
            if (interval >= middleTime)
            {
                spike.transform.Translate(Vector3.up * 1.5f);
                activeState = spikeState.up;
                interval = 0;
            }
        }
    }

    public enum spikeState
    {
        up,
        middle,
        down
    }

}
