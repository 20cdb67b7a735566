/*
 * Static registry of callbacks by message key, with a separate dictionary for each closed type T.
 * Registering again for a key chains the new delegate onto the existing one, and sending calls
 * every chained delegate in order with the given values.
 */
using System;
using System.Collections.Generic;
using Evtador.Event;

/// <summary>
/// 消息管理 按消息类型注册和发送
/// </summary>
public class MessageManager<T>
{
    private static Dictionary<T, callBack> messages = new Dictionary<T, callBack>();

    public static void registerMessage(T type, callBack call)
    {
        callBack calls;
        if (messages.TryGetValue(type, out calls))
        {
            messages[type] = calls + call;
        }
        else
        {
            messages[type] = call;
        }
    }

    public static void sendMessage(T type, params object[] values)
    {
        callBack calls;
        if (!messages.TryGetValue(type, out calls) || calls == null)
        {
            return;
        }
        foreach (Delegate d in calls.GetInvocationList())
        {
            //接收者已经销毁
            if (d.Target is UnityEngine.Object && (UnityEngine.Object)d.Target == null)
            {
                messages[type] -= (callBack)d;
                continue;
            }
            ((callBack)d)(values);
        }
    }
}
