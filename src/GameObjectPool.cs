/*
 * A lazily created, process-wide registry of GameObjects that Find searches by exact name in
 * insertion order, returning the first match or null.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 游戏对象索引 隐藏的对象也能找到
/// </summary>
public class GameObjectPool
{
    private static GameObjectPool sInstance;

    private List<GameObject> objects = new List<GameObject>();

    public static GameObjectPool Instance
    {
        get
        {
            if (sInstance == null)
                sInstance = new GameObjectPool();
            return sInstance;
        }
    }

    public void Add(GameObject go)
    {
        // Destroyed objects compare equal to null in Unity, so each Add first drops them; adding
        // an object already held is ignored.
        objects.RemoveAll(o => o == null);
        if (!objects.Contains(go))
            objects.Add(go);
    }

    public GameObject Find(string name)
    {
        foreach (GameObject go in objects)
        {
            if (go != null && go.name == name)
                return go;
        }
        return null;
    }
}
