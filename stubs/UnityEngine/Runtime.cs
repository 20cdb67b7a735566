// Stand-in for Unity's runtime services: Time, Application (level loading), Screen, Input,
// SystemInfo (this machine), Debug, Resources (text files beside the build and registered prefabs).
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }
        public static int frameCount { get; internal set; }
        /// <summary>
        /// deltaTime, smoothDeltaTime and fixedDeltaTime are all the host's frame time here. Unity
        /// keeps fixedDeltaTime as a separate, settable fixed step.
        /// </summary>
        public static float deltaTime { get { return Host.FrameTime; } }
        public static float smoothDeltaTime { get { return Host.FrameTime; } }
        public static float fixedDeltaTime { get { return Host.FrameTime; } }
        public static float realtimeSinceStartup { get { return time; } }
    }

    public enum RuntimePlatform
    {
        OSXEditor = 0,
        OSXPlayer = 1,
        WindowsPlayer = 2,
        WindowsEditor = 7,
        IPhonePlayer = 8,
        Android = 11
    }

    public static class Application
    {
        private static string dataPath;

        public static string loadedLevelName { get; internal set; } = "";

        public static RuntimePlatform platform
        {
            // Always Android in this stub, whatever machine it runs on, where Unity reports the
            // actual platform.
            get { return RuntimePlatform.Android; }
        }

        // A folder under the user's local data folder unless the host or a test sets another.
        public static string persistentDataPath
        {
            get
            {
                if (dataPath == null)
                    dataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Mario");
                Directory.CreateDirectory(dataPath);
                return dataPath;
            }
            set { dataPath = value; }
        }

        public static bool isLoadingLevel
        {
            get { return Host.pendingLevel != null; }
        }

        public static void LoadLevel(string name)
        {
            Host.pendingLevel = name;
        }

        public static AsyncOperation LoadLevelAsync(string name)
        {
            Host.pendingLevel = name;
            Host.pendingLoad = new AsyncOperation();
            return Host.pendingLoad;
        }

        public static void Quit()
        {
            Host.QuitRequested = true;
        }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed, writable numbers in this stub. Unity reports the real screen or window size.
        /// </summary>
        public static int width = 1280;
        public static int height = 720;
    }

    public enum KeyCode
    {
        None = 0,
        Space = 32,
        A = 97,
        D = 100,
        F = 102,
        S = 115,
        W = 119,
        Escape = 27
    }

    public static class Input
    {
        public static bool GetKey(KeyCode key)
        {
            return Host.keysHeld.Contains(key);
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return Host.keysDown.Contains(key);
        }
    }

    public static class SystemInfo
    {
        public static int systemMemorySize
        {
            get { return (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes / (1024 * 1024)); }
        }

        public static int processorCount
        {
            get { return Environment.ProcessorCount; }
        }

        public static string deviceModel
        {
            get { return Environment.MachineName; }
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogWarning(object message)
        {
            Console.WriteLine("Warning: " + message);
        }

        public static void LogError(object message)
        {
            Console.Error.WriteLine("Error: " + message);
        }

        public static void LogException(Exception exception)
        {
            Console.Error.WriteLine(exception);
        }
    }

    public class TextAsset : Object
    {
        public string text { get; private set; }

        public TextAsset(string text)
        {
            this.text = text;
        }
    }

    public static class Resources
    {
        public static Object Load(string path)
        {
            return Load(path, typeof(Object));
        }

        public static Object Load(string path, Type type)
        {
            Object asset;
            if (Host.assets.TryGetValue(path, out asset))
                return type.IsInstanceOfType(asset) ? asset : null;
            if (!type.IsAssignableFrom(typeof(TextAsset)))
                return null;
            string folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
            if (!Directory.Exists(folder))
                return null;
            foreach (string file in Directory.GetFiles(folder, Path.GetFileName(path) + ".*"))
                return new TextAsset(File.ReadAllText(file)) { name = Path.GetFileName(path) };
            return null;
        }
    }
}
