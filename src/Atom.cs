/*
 * Wraps one prefab and a stack of inactive copies. getReserves pops the last parked copy and
 * reactivates it, or instantiates a new copy when none is parked. delete parks copies until there
 * are reserveCount of them and destroys any beyond that.
 */
using UnityEngine;
using System.Collections.Generic;

// 一种预设和它的缓存
public class Atom
{
    public GameObject prefab;
    public string name;
    public float length;
    public List<GameObject> reserves;
    /// <summary>
    /// reserveCount starts at 0, so until it is set every object passed to delete is destroyed.
    /// </summary>
    public int reserveCount;

    public Atom(GameObject prefab)
    {
        this.prefab = prefab;
        name = prefab.name;
        reserves = new List<GameObject>();
        calculateLength();
    }

    public virtual GameObject getReserves()
    {
        if (reserves.Count > 0)
        {
            GameObject go = reserves[reserves.Count - 1];
            reserves.RemoveAt(reserves.Count - 1);
            go.SetActiveRecursively(true);
            return go;
        }
        return Object.Instantiate(prefab) as GameObject;
    }

    public virtual void delete(GameObject go)
    {
        if (reserves.Count >= reserveCount)
        {
            Object.Destroy(go);
            return;
        }
        // The copy is detached from its parent and moved to the origin before parking, so it no
        // longer follows its old parent.
        go.transform.parent = null;
        go.transform.position = Vector3.zero;
        reserves.Add(go);
        go.SetActiveRecursively(false);
    }

    protected virtual void calculateLength()
    {
        // The length is the z size of the renderer bounds, or 0 when the prefab has no renderer.
        length = prefab.renderer != null ? prefab.renderer.bounds.size.z : 0;
    }
}
