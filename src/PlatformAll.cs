/*
 * Groups one platform segment with its props and trimmings under a single root object. It also
 * picks the segment's height level from the segment before it. setPosition then places the root,
 * lifted by level × dH and pushed forward by a gap when the segment has one. allLength reports the
 * segment's length plus that gap, so the caller can place the next segment.
 */
using UnityEngine;

public class PlatformAll
{
    public enum TYPE
    {
        platform,
        platformPrefab,
        platformStart,
    }

    public float length;
    private float dH;
    private float dL;

    public TYPE type;

    public GameObject all;

    public bool isHasInterval;
    public int highLevel;

    /// <summary>
    /// A recycled root is reused when one is given; otherwise a new empty root is created.
    /// </summary>
    public PlatformAll(GameObject recycle, GameObject platform,PlatformAll before, float length)
    {
        if (recycle != null)
        {
            all = recycle;
        }
        else
        {
            all = new GameObject();
        }
        this.length = length;
        if (platform != null)
        {
            platform.transform.parent = all.transform;
        }
        if (before != null)
        {
             // There is an even chance of a gap before this segment, and a segment after a gap
             // keeps the previous height.
             isHasInterval = Random.Range(0, 2) == 0;
            if (isHasInterval)
            {
                highLevel = before.highLevel;
            }
            else
            {
                // Random.Range with ints excludes its upper bound. After level 1 the result is 0
                // or 1, after -1 it is -1 or 0, and otherwise it is -1, 0 or 1. Starting from 0,
                // the level therefore moves at most one step and stays within -1..1.
                if (before.highLevel == 1)
                {
                    highLevel = Random.Range(0, 2);//-1 unuse
                }
                else if (before.highLevel == -1)
                {
                    highLevel = Random.Range(-1, 1);
                }
                else
                {
                    highLevel = Random.Range(-1, 2);
                }
            }
        }
        else
        {
            isHasInterval = false;
            highLevel = 0;
        }
    }

    public float allLength
    {
        // dL stays 0 until setPosition has run, so before that the gap adds nothing.
        get { return length + (isHasInterval ? dL : 0); }
    }

    public void setPosition(Vector3 position, float dH,float dL)
    {
        this.dL = dL;
        this.dH = dH;
        // Example: highLevel -1, dH 2, gap with dL 3 moves the root by (0, -2, 3).
        position += new Vector3(0, highLevel * dH,isHasInterval ? this.dL : 0);
        if (all != null)
        {
            all.transform.position = position;
        }
    }

    public void addProp(GameObject prop)
    {
        if (prop != null)
        {
            prop.transform.parent = all.transform;
        }
    }

    public void addTrimming(GameObject trimming)
    {
        if (trimming != null)
        {
            trimming.transform.parent = all.transform;
        }
    }
}
