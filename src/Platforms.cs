/*
 * Registers a Platform pool for each prefab, keyed by the prefab's name, and finds a pool by name.
 */
using UnityEngine;



public class Platforms : Atoms 
{
    public Platforms(GameObject[] prefabs)
        : base(prefabs)
    {
        for (int i = 0; i < prefabs.Length; i++)
        {
            GameObject go = prefabs[i];
            atoms.Add(go.name, new Platform(go));
        }
    }

    public Platform getByName(string name)
    {
        // Searches atoms first, then atomsWithNoRandom, and returns null if the name is in
        // neither.
        if (atoms.ContainsKey(name))
        {
            return atoms[name] as Platform;
        }
        else if (atomsWithNoRandom.ContainsKey(name))
        {
            return atomsWithNoRandom[name] as Platform;
        }
        return null;
    }
}
