/*
 * Holds Atom entries in two Hashtables keyed by name. getRandomObj draws only from atoms, while
 * delete and getLengthByFullName search both tables. The constructor leaves both tables empty and
 * does not read prefabs.
 */
using UnityEngine;
using System.Collections;

// 一组预设，按名字取
public class Atoms
{
    public Hashtable atoms;
    public Hashtable atomsWithNoRandom;

    public Atoms(GameObject[] prefabs)
    {
        atoms = new Hashtable();
        atomsWithNoRandom = new Hashtable();
    }

    public virtual GameObject getRandomObj()
    {
        ArrayList keys = new ArrayList(atoms.Keys);
        // With integers, Random.Range excludes the upper bound, so the index runs from 0 to
        // Count-1. atoms must hold at least one entry.
        Atom atom = atoms[keys[Random.Range(0, keys.Count)]] as Atom;
        return atom.getReserves();
    }

    public virtual void delete(GameObject go)
    {
        // This removes the last 7 characters, the length of the "(Clone)" suffix that Instantiate
        // adds: "Rock(Clone)" becomes "Rock". Names must be at least 7 characters long, and a name
        // found in neither table is ignored.
        string name = go.name.Substring(0, go.name.Length - 7);
        if (atoms.ContainsKey(name))
        {
            (atoms[name] as Atom).delete(go);
        }
        else if (atomsWithNoRandom.ContainsKey(name))
        {
            (atomsWithNoRandom[name] as Atom).delete(go);
        }
    }

    //fullName可带后缀，如"(Clone)"，取名字最长的匹配
    public float getLengthByFullName(string fullName)
    {
        Atom found = null;
        Hashtable[] sets = { atoms, atomsWithNoRandom };
        for (int i = 0; i < sets.Length; i++)
        {
            foreach (Atom atom in sets[i].Values)
            {
                // The longest matching prefix wins: "Rock2(Clone)" matches both "Rock" and "Rock2"
                // and picks "Rock2". On equal lengths the entry found first is kept.
                if (fullName.StartsWith(atom.name) && (found == null || atom.name.Length > found.name.Length))
                {
                    found = atom;
                }
            }
        }
        // Returns 0 when no atom name is a prefix of fullName.
        return found != null ? found.length : 0;
    }
}
