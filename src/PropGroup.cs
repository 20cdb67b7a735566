/*
 * Collects props for one segment and then moves them all under a PlatformAll root, clearing the
 * list so the group can be reused.
 */
using UnityEngine;
using System.Collections.Generic;

public class PropGroup {

    private List<GameObject> props;
    public float allLength;

    public PropGroup()
    {
        props = new List<GameObject>();
    }

    public void add(GameObject p)
    {
        props.Add(p);
    }

    public void addToPlatform(PlatformAll all)
    {
        for (int i = 0; i < props.Count; i++)
        {
            all.addProp(props[i]);
        }
        // Clearing the list stops the same props from being attached again on a later call.
        props.Clear();
    }
}
