/*
 * Receives string messages and turns them into typed C# events: Handle parses a lifecycle name
 * into Message, PurchaseSuccess and GetServerTime parse numbers, and Claim passes text through.
 * One instance is kept in sInstance, made on demand by Instance or claimed in Awake, and extra
 * copies are destroyed. Subscriber lists are cleared on each scene load, so listeners must
 * subscribe again after a level loads.
 */
using UnityEngine;
using System;
using jalriNor.Unity.GameObjects;

public class UnityHandler : MonoBehaviour
{

    public enum Message
    {
        onCreate,
        onStart,
        onResume,
        onPause,
        onStop,
        onDestroy,
        onFullScreenClosed,
    }

    public delegate void OnHandle(Message message);

    public delegate void OnPurchaseSuccess(int id);

    public delegate void OnGetServerTime(long time);

    public delegate void OnClaim(string data);

    public event OnHandle onHandle;

    public event OnPurchaseSuccess onPurchaseSuccess;

    public event OnGetServerTime onGetServerTime;

    public event OnClaim onClaim;

    static UnityHandler sInstance;

    /// <summary>
    /// 单例
    /// </summary>
    public static UnityHandler Instance
    {
        get
        {
            if (sInstance == null)
            {
                // The lookup uses the name "_UnityHandler"; the component returned is cached so
                // later calls skip it.
                GameObject go = GameObjectExtensions.FindOrNew("_" + typeof(UnityHandler).Name);

                UnityHandler t = GameObjectExtensions.GetComponentOrNew<UnityHandler>(go);

                sInstance = t;
                return t;
            }
            return sInstance;
        }
    }

    public bool IsDontDestroy = true;

    public bool IsDestroyGameObject = true;


    public virtual void Awake()
    {
        // The first copy to wake, or the one Instance already cached, becomes the singleton; any
        // other copy removes its whole object or only this component.
        if (sInstance == null || sInstance == this)
            sInstance = this;
        else
        {
            if (IsDestroyGameObject)
                GameObject.Destroy(gameObject);
            else
                GameObject.Destroy(this);
        }

        if (IsDontDestroy)
            GameObject.DontDestroyOnLoad(gameObject);
    }

    public void OnLevelWasLoaded(int level)
    {
        Clear();
    }

    public void Handle(string message)
    {
        if (onHandle != null)
        {
            // GetMessage throws if the text names no member, before any subscriber runs.
            onHandle(GetMessage(message));
        }
    }

    public void PurchaseSuccess(string id)
    {
        if (onPurchaseSuccess != null)
        {
            onPurchaseSuccess(int.Parse(id));
        }
        // Runs even with no subscribers; a GameUnityHandler on the same object is told too, after
        // the event, with the id parsed again.
        GameUnityHandler unityHandler = GetComponent<GameUnityHandler>();
        if (unityHandler != null)
            unityHandler.OnPurchaseSuccess(int.Parse(id));
    }

    public void GetServerTime(string time)
    {
        if (onGetServerTime != null)
        {
            onGetServerTime(long.Parse(time));
        }
    }

    public void Claim(string data)
    {
        if (onClaim != null)
        {
            onClaim(data);
        }
    }

    /// <summary>
    /// 清除回调函数
    /// </summary>
    public void Clear()
    {
        onHandle = null;
        onPurchaseSuccess = null;
        onGetServerTime = null;
        onClaim = null;
    }

    /// <returns>The message.</returns>
    /// <param name="message">Message.</param>
    public static Message GetMessage(string message)
    {
        // Enum.Parse is case-sensitive and also takes numbers: "onPause" and "3" both give
        // onPause, while "OnPause" throws ArgumentException.
        return (Message)Enum.Parse(typeof(Message), message);
    }
}
