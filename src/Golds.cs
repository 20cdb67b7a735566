/*
 * Builds one Gold pool per prefab, keyed by prefab name, and hands out a random pool from either
 * the obstacle-top name list or the ground-to-platform name list.
 */
using UnityEngine;

public class Golds : Atoms
{
    //障碍上方的金币组
    public string[] middle = { "gold1", "gold2", "gold4" };

    //地面和平台之间的金币组
    private string[] normal = { "gold3", "gold5", "gold6" };

    public Golds(GameObject[] prefabs)
        : base(prefabs)
    {
        for (int i = 0; i < prefabs.Length; i++)
        {
            GameObject go = prefabs[i];
            atoms.Add(go.name, new Gold(go));
        }
    }

    public Gold getByName(string name)
    {
        if (atoms.ContainsKey(name))
        {
            return atoms[name] as Gold;
        }
        // Returns null for an unknown name, so a list entry with no matching prefab yields no
        // group.
        return null;
    }

    public Gold getGoldGroup(string[] names)
    {
        return getByName(names[Random.Range(0, names.Length)]);
    }

    public Gold getMiddleGoldGroup()
    {
        return getGoldGroup(middle);
    }

    public Gold getNormalGoldGroup()
    {
        return getGoldGroup(normal);
    }
}
