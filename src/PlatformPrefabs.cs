/*
 * Holds one PlatformPrefab per prefab, keyed by name. getRandomObj does not pick at random: it
 * cycles through the keys in turn. delete takes an assembled segment apart, returning each child
 * to the pool that matches its tag and destroying the rest, and then destroys the root.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PlatformPrefabs : Atoms {

    /// <summary>
    /// Call counter that picks the next key by modulo.
    /// </summary>
    private int currentCount = 0;

    public PlatformPrefabs(GameObject[] prefabs)
        : base(prefabs)
    {
        for (int i = 0; i < prefabs.Length; i++)
        {
            GameObject go = prefabs[i];
            atoms.Add(go.name, new PlatformPrefab(go));
        }
    }

    public override GameObject getRandomObj()
    {
        ArrayList nameStringKeys = new ArrayList(atoms.Keys);
        // Example: with 3 keys, calls 0, 1, 2 and 3 pick keys 0, 1, 2 and then 0 again, in the
        // order atoms.Keys enumerates.
        string name = nameStringKeys[currentCount % nameStringKeys.Count] as string;
        currentCount++;
        Atom platform = atoms[name] as Atom;
        return platform.getReserves();
    }

    public virtual void delete(GameObject go)
    {
        // The children are copied to a list first because pool deletes can reparent a child, which
        // would shift the child indices during the loop.
        List<GameObject> copyChilds = new List<GameObject>();
        Platforms platforms = PlatformCreator.creator.platformSet;
        Props props = PlatformCreator.creator.propSet;
        Golds golds = PlatformCreator.creator.goldSet;
        for (int i = 0; i < go.transform.childCount; i++)
        {
            Transform child = go.transform.GetChild(i);
            copyChilds.Add(child.gameObject);
        }
        for (int i = 0; i < copyChilds.Count; i++)
        {
            GameObject child = copyChilds[i];
            if (child.tag.CompareTo("floor") == 0)
            {
                platforms.delete(child);
            }
            else if (child.tag.CompareTo("prop") == 0)
            {
                props.delete(child);
            }
            else if (child.tag.CompareTo("gold") == 0)
            {
                // A gold piece with exactly this clone name is destroyed instead of being pooled.
                if(child.name.CompareTo("Gold1(Clone)") == 0)
                {
                    Object.Destroy(child);
                }
                else
                {
                    golds.delete(child);
                }
            }
            else
            {
                // Untagged pieces, such as the plain copies made by getReserves, are destroyed.
                Object.Destroy(child);
            }
        }
        Object.Destroy(go);
    }
}
