/*
 * Builds composite segments from a template prefab without keeping a pool. getReserves makes a new
 * root and walks the template's children. It takes each child from the prop, platform or gold pool
 * whose name matches, tried in that order, and places it at the child's local position. A child
 * that matches no pool is copied with Instantiate instead. calculateLength measures the distance
 * between the front-most and back-most floor children and adds half of each end piece's length.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PlatformPrefab : Atom 
{
    public PlatformPrefab(GameObject prefab)
        : base(prefab)
    {
        // Zero reserves: every call to getReserves builds a fresh composite.
        reserveCount = 0;
    }

    public override GameObject getReserves()
    {
        // The pools are shared through PlatformCreator.creator and must already exist when this
        // runs.
        Props propset = PlatformCreator.creator.propSet;
        Platforms platformset = PlatformCreator.creator.platformSet;
        Golds goldset = PlatformCreator.creator.goldSet;
        // The new root sits at the world origin. Pieces positioned first and parented afterwards
        // therefore keep the same offsets as in the template.
        GameObject go = new GameObject();
        go.tag = prefab.tag;
        go.name = prefab.name;
        for (int i = 0; i < prefab.transform.childCount;i++ )
        {
            Transform child = prefab.transform.GetChild(i);
            // Prop names are checked first, so a name that matches both a prop and a platform
            // gives the prop.
            Prop prop = propset.getByName(child.name);
            if (prop != null)
            {
                GameObject p = prop.getReserves();
                
                p.transform.localPosition = child.localPosition;
                p.transform.parent = go.transform;
            }
            else
            {
                Platform platform = platformset.getByName(child.name);
                if (platform != null)
                {
                    GameObject p = platform.getReserves();
                    p.transform.localPosition = child.localPosition;
                    p.transform.parent = go.transform;
                }
                else
                {
                    Gold gold = goldset.getByName(child.name);
                    if (gold != null)
                    {
                        GameObject p = gold.getReserves();
                        p.transform.localPosition = child.localPosition;
                        p.transform.parent = go.transform;
                    }
                    else
                    {
                        // A child that matches no pool is copied and parented without having its
                        // position set.
                        GameObject p = Object.Instantiate(child.gameObject) as GameObject;
                        p.transform.parent = go.transform;
                    }
                }
            }
        }
        return go;
    }

    /// <summary>
    /// A coroutine form of getReserves that yields one frame after each plain copy and once at the
    /// end. It spreads the Instantiate calls over several frames.
    /// </summary>
    private IEnumerator getReservesC(GameObject go)
    {
        Props propset = PlatformCreator.creator.propSet;
        Platforms platformset = PlatformCreator.creator.platformSet;
        Golds goldset = PlatformCreator.creator.goldSet;
        go = new GameObject();
        go.tag = prefab.tag;
        go.name = prefab.name;
        for (int i = 0; i < prefab.transform.childCount; i++)
        {
            Transform child = prefab.transform.GetChild(i);
            Prop prop = propset.getByName(child.name);
            if (prop != null)
            {
                GameObject p = prop.getReserves();
                p.transform.localPosition = child.localPosition;
                p.transform.parent = go.transform;
            }
            else
            {
                Platform platform = platformset.getByName(child.name);
                if (platform != null)
                {
                    GameObject p = platform.getReserves();
                    p.transform.localPosition = child.localPosition;
                    p.transform.parent = go.transform;
                }
                else
                {
                    Gold gold = goldset.getByName(child.name);
                    if (gold != null)
                    {
                        GameObject p = gold.getReserves();
                        p.transform.localPosition = child.localPosition;
                        p.transform.parent = go.transform;
                    }
                    else
                    {
                        GameObject p = Object.Instantiate(child.gameObject) as GameObject;
                        p.transform.parent = go.transform;
                        yield return 0;
                    }
                }
            }
        }
        yield return 0;
    }

    protected override void calculateLength()
    {
        base.calculateLength();
        // forwardMost tracks the floor child with the smallest z, and backMost the one with the
        // largest z.
        GameObject forwardMost = null;
        GameObject backMost = null;
        for (int i = 0; i < prefab.transform.childCount; i++)
        {
            Transform trans = prefab.transform.GetChild(i);
            if (trans.tag.CompareTo("floor") == 0)
            {
                if (forwardMost != null)
                {
                    if (trans.position.z < forwardMost.transform.position.z)
                    {
                        forwardMost = trans.gameObject;
                    }
                }
                else
                {
                    forwardMost = trans.gameObject;
                }
                if (backMost != null)
                {
                    if (trans.position.z > backMost.transform.position.z)
                    {
                        backMost = trans.gameObject;
                    }
                }
                else
                {
                    backMost = trans.gameObject;
                }
            }
        }
        Platforms platformSets = PlatformCreator.creator.platformSet;
        // Without any "floor" child, the length from the base class is kept.
        if (forwardMost != null && backMost != null)
        {
            float lenf = platformSets.getLengthByFullName(forwardMost.name);
            float lenb = platformSets.getLengthByFullName(backMost.name);
            // Example: front floor at z 0 with length 10 and back floor at z 30 with length 20
            // gives 30 + (10 + 20) / 2 = 45.
            length = backMost.transform.position.z - forwardMost.transform.position.z + (lenf + lenb) / 2;  
        }
    }
}
