/*
 * FindOrNew returns the GameObject that Find gives for a name, or a new empty one with that name.
 * GetComponentOrNew returns the existing T or adds one.
 */
using UnityEngine;

namespace jalriNor.Unity.GameObjects
{
    public static class GameObjectExtensions
    {
        /// <summary>
        /// 找不到就新建
        /// </summary>
        public static GameObject FindOrNew(string name)
        {
            GameObject go = GameObject.Find(name);
            if (go == null)
                go = new GameObject(name);
            return go;
        }

        public static T GetComponentOrNew<T>(this GameObject go) where T : Component
        {
            T t = go.GetComponent<T>();
            if (t == null)
                t = go.AddComponent<T>();
            return t;
        }
    }
}
