// Does Unity's part of the game's start and no more: loads the first scene, "Loading", with the
// objects its code looks up, steps frames until the game asks for its next level, and prints
// what the game did. Usage: dotnet run --project example [data folder]
using System;
using System.IO;
using UnityEngine;

public static class Program
{
    public static int Main(string[] args)
    {
        if (args.Length > 0)
            Application.persistentDataPath = Path.GetFullPath(args[0]);
        // The scene is built when the level loads, so this is set before LoadLevel and the objects
        // exist for the paths looked up after the first step.
        Host.LevelLoading = level => CreateLoadingScene();
        Application.LoadLevel("Loading");
        Host.Step();
        UIStretch bar = GameObject.Find("UI Root/Camera/Anchor/loadingpanel/loading_progress_bg/loading_progress").GetComponent<UIStretch>();
        UILabel text = GameObject.Find("UI Root/Camera/Anchor/loadingpanel/loading_text").GetComponent<UILabel>();
        // -10 gives a tens bucket of -1, so the first frame always prints.
        int shown = -10;
        // Stops once the game requests its next level, or after 1800 frames if it never does.
        for (int frame = 0; !Application.isLoadingLevel && frame < 30 * 60; frame++)
        {
            // A full bar is relativeSize.x 0.465, as SetLoadingPercentage writes it; e.g. 0.4185
            // gives 90%.
            int progress = Mathf.RoundToInt(bar.relativeSize.x / 0.465f * 100);
            if (progress / 10 != shown / 10)
                Console.WriteLine("progress " + progress + "%");
            shown = progress;
            Host.Step();
        }
        string requested = Host.RequestedLevel;
        Console.WriteLine("progress " + Mathf.RoundToInt(bar.relativeSize.x / 0.465f * 100) + "% when the level was requested");
        Console.WriteLine("loading text: " + text.text);
        Console.WriteLine("database: " + Path.Combine(Application.persistentDataPath, "mario.db"));
        Console.WriteLine("level requested: " + (requested ?? "none"));
        // Exit code 1 if no level was requested or any error was recorded.
        return requested == null || Host.Errors.Count > 0 ? 1 : 0;
    }

    private static void CreateLoadingScene()
    {
        GameObject root = new GameObject("UI Root");
        GameObject anchor = Child(Child(root, "Camera"), "Anchor");
        GameObject panel = Child(anchor, "loadingpanel");
        GameObject barBg = Child(panel, "loading_progress_bg");
        Child(barBg, "loading_progress").AddComponent<UIStretch>();
        Child(barBg, "mushroom").AddComponent<UIAnchor>();
        Child(panel, "loading_text").AddComponent<UILabel>();
        new GameObject("LoadingManger").AddComponent<LoadingManger>();
    }

    private static GameObject Child(GameObject parent, string name)
    {
        GameObject go = new GameObject(name);
        go.transform.parent = parent.transform;
        return go;
    }
}
