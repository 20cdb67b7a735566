// Stand-in for the phone's platform SDK (DoodlePlatform): ads never show; billing records each
// request and never reports a purchase; toasts, rate and more games requests are recorded; the
// notification switch is kept in persistentDataPath as the phone keeps it; the server time is this
// machine's clock in seconds since 1970, answered a frame later with GetServerTime to
// "_UnityHandler" as the phone does.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public static class DoodlePlatform
{
    // Purchase requests (product index), toasts and rate requests (package), in order; more games requests, counted.
    public static readonly List<int> Purchases = new List<int>();
    public static readonly List<string> Toasts = new List<string>();
    public static readonly List<string> Rates = new List<string>();
    public static int MoreGamesCount;

    private static Courier courier;

    public static void HideFeatureview()
    {
        Debug.Log("DoodlePlatform HideFeatureview");
    }

    public static void ShowFeatureview()
    {
        Debug.Log("DoodlePlatform ShowFeatureview: no ads here");
    }

    public static void HideAds()
    {
        Debug.Log("DoodlePlatform HideAds");
    }

    public static void ShowAds()
    {
        Debug.Log("DoodlePlatform ShowAds: no ads here");
    }

    public static bool IsFullScreenShowing()
    {
        return false;
    }

    public static bool IsFullScreenSmallIsShowing()
    {
        return false;
    }

    public static void showTotast(string text)
    {
        Toasts.Add(text);
        Debug.Log("DoodlePlatform toast: " + text);
    }

    public static void Purchase(int id)
    {
        Purchases.Add(id);
        Debug.Log("DoodlePlatform Purchase " + id + ": no billing here, nothing is bought");
    }

    public static void GetTime()
    {
        if (courier == null)
        {
            GameObject go = new GameObject("_DoodlePlatform");
            UnityEngine.Object.DontDestroyOnLoad(go);
            courier = go.AddComponent<Courier>();
        }
        courier.Post("GetServerTime", DateTimeOffset.UtcNow.ToUnixTimeSeconds().ToString());
    }

    public static int GetNotifiSwitch()
    {
        string file = NotificationFile();
        return File.Exists(file) ? int.Parse(File.ReadAllText(file)) : 1;
    }

    // Turns the notifications off or on and answers the new state.
    public static int notificationSwitch()
    {
        int s = GetNotifiSwitch() == 1 ? 0 : 1;
        File.WriteAllText(NotificationFile(), s.ToString());
        return s;
    }

    public static void setEnergy(int energy, int startRefill)
    {
        Debug.Log("DoodlePlatform setEnergy " + energy + " " + startRefill);
    }

    public static void dailyGet()
    {
        Debug.Log("DoodlePlatform dailyGet");
    }

    public static void Rate(string package)
    {
        Rates.Add(package);
        Debug.Log("DoodlePlatform Rate " + package);
    }

    public static void MoreGames()
    {
        MoreGamesCount++;
        Debug.Log("DoodlePlatform MoreGames");
    }

    private static string NotificationFile()
    {
        return Path.Combine(Application.persistentDataPath, "notification_switch");
    }

    // Carries the phone's answers to the game at a later frame, as UnitySendMessage does.
    private class Courier : MonoBehaviour
    {
        private readonly List<KeyValuePair<string, string>> messages = new List<KeyValuePair<string, string>>();
        private int frame;

        public void Post(string method, string value)
        {
            messages.Add(new KeyValuePair<string, string>(method, value));
            frame = Time.frameCount;
        }

        void Update()
        {
            if (messages.Count == 0 || Time.frameCount <= frame)
                return;
            KeyValuePair<string, string>[] due = messages.ToArray();
            messages.Clear();
            GameObject handler = GameObject.Find("_UnityHandler");
            foreach (KeyValuePair<string, string> m in due)
            {
                if (handler == null)
                    Debug.LogWarning("DoodlePlatform: no _UnityHandler for " + m.Key);
                else
                    handler.SendMessage(m.Key, m.Value);
            }
        }
    }
}
