/*
 * Base for MonoBehaviour singletons, where a subclass passes itself as TInstance. Instance finds
 * or creates a GameObject named "_" plus the type name, gets or adds the component, and caches it;
 * Awake claims the slot for the first copy and destroys later ones. Both flags default to false,
 * so by default a duplicate loses only its component and the singleton is not kept across scenes.
 */
using UnityEngine;

namespace jalriNor.Unity
{
    /// <summary>
    /// 单例模式
    /// </summary>
    public class SingletonScript<TInstance> : MonoBehaviour where TInstance : SingletonScript<TInstance>
    {
        private static TInstance sInstance;

        public bool IsDontDestroy = false;

        public bool IsDestroyGameObject = false;

        public static TInstance Instance
        {
            get
            {
                // Unity reports a destroyed component as null, so a new one is found or made after
                // destruction.
                if (sInstance == null)
                {
                    GameObject go = GameObject.Find("_" + typeof(TInstance).Name);
                    if (go == null)
                        go = new GameObject("_" + typeof(TInstance).Name);

                    TInstance t = go.GetComponent<TInstance>();
                    if (t == null)
                        t = go.AddComponent<TInstance>();

                    sInstance = t;
                    return t;

                }
                else
                {
                    return sInstance;
                }
            }
        }

        public virtual void Awake()
        {
            if (sInstance == null || sInstance == this)
                sInstance = this as TInstance;
            else
            {
                if (IsDestroyGameObject)
                    GameObject.Destroy(gameObject);
                else
                    GameObject.Destroy(this);
            }

            if (IsDontDestroy)
                DontDestroyOnLoad(gameObject);
        }
    }
}
