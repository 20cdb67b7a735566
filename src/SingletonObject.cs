/*
 * Gives each MonoBehaviour subclass T one shared instance. The instance getter finds or creates a
 * GameObject named "_" plus the type name, and finds or adds T on it. Awake keeps the first
 * instance and destroys only the component of any later duplicate. Unless IsDestroy is true when
 * Awake runs, it marks the object to survive scene loads.
 */
using UnityEngine;

/// <summary>
/// 单例对象 IsDestroy为false时切换场景不销毁
/// </summary>
public class SingletonObject<T> : MonoBehaviour where T : SingletonObject<T>
{
    private static T sInstance;

    public bool IsDestroy = false;

    public static T instance
    {
        get
        {
            if (sInstance == null)
            {
                GameObject go = GameObject.Find("_" + typeof(T).Name);
                if (go == null)
                    go = new GameObject("_" + typeof(T).Name);

                T t = go.GetComponent<T>();
                if (t == null)
                    t = go.AddComponent<T>();

                sInstance = t;
            }
            return sInstance;
        }
    }

    public virtual void Awake()
    {
        if (sInstance == null || sInstance == this)
            sInstance = this as T;
        else
            Destroy(this);

        if (!IsDestroy)
            DontDestroyOnLoad(gameObject);
    }
}
