// The stand-in's one addition to Unity's surface: what the engine's player loop does, stepped by
// the host program or a test. One frame is 1/30 s of game time: level loads, Start, FixedUpdate,
// Update, Invoke, coroutines, animation, LateUpdate, then the destroys of the frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        public const float FrameTime = 1f / 30f;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<KeyValuePair<Object, float>> destroyQueue = new List<KeyValuePair<Object, float>>();
        internal static readonly List<Behaviour> pendingStart = new List<Behaviour>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        internal static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
        internal static readonly HashSet<KeyCode> keysHeld = new HashSet<KeyCode>(), keysDown = new HashSet<KeyCode>();
        private static readonly HashSet<KeyCode> keysPressed = new HashSet<KeyCode>();
        private static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        private static readonly List<string> levels = new List<string>();
        internal static string pendingLevel;
        internal static AsyncOperation pendingLoad;

        // Called with a level's name when it loads, after the old scene is gone: the host creates that scene's objects.
        public static Action<string> LevelLoading;

        // The level the game has asked for, which loads at the next frame.
        public static string RequestedLevel
        {
            get { return pendingLevel; }
        }

        // Set by Application.Quit.
        public static bool QuitRequested;

        // Exceptions thrown by game code inside messages; Unity logs them and goes on, and so does this.
        public static readonly List<Exception> Errors = new List<Exception>();

        internal class Invocation
        {
            public MonoBehaviour owner;
            public string method;
            public float time, repeat;
        }

        public static void Step(int frames = 1)
        {
            for (int i = 0; i < frames; i++)
                Frame();
        }

        public static void Run(float seconds)
        {
            Step(Mathf.CeilToInt(seconds / FrameTime - 0.001f));
        }

        // Registers a prefab that Resources.Load(path) gives back; it stays out of the scene.
        public static void AddResource(string path, Object asset)
        {
            GameObject go = asset as GameObject;
            if (go != null)
            {
                go.isAsset = true;
                go.keepOnLoad = true;
                objects.Remove(go);
            }
            assets[path] = asset;
        }

        public static void SetKey(KeyCode key, bool held)
        {
            if (held)
            {
                keysHeld.Add(key);
                keysPressed.Add(key);
            }
            else
                keysHeld.Remove(key);
        }

        // Ends every object and all engine state, for a new run in the same process.
        public static void Reset()
        {
            foreach (GameObject go in objects.ToArray())
                if (go.transform.parent == null)
                    go.DestroyNow();
            objects.Clear();
            destroyQueue.Clear();
            pendingStart.Clear();
            coroutines.Clear();
            invokes.Clear();
            assets.Clear();
            keysHeld.Clear();
            keysDown.Clear();
            keysPressed.Clear();
            Errors.Clear();
            QuitRequested = false;
            LevelLoading = null;
            pendingLevel = null;
            pendingLoad = null;
            Application.loadedLevelName = "";
            Time.frameCount = 0;
            Time.time = 0;
        }

        internal static List<GameObject> Scene()
        {
            return new List<GameObject>(objects);
        }

        private static void Frame()
        {
            Time.frameCount++;
            Time.time = (float)(Time.frameCount * (double)FrameTime);
            keysDown.Clear();
            keysDown.UnionWith(keysPressed);
            keysPressed.Clear();
            if (pendingLevel != null)
                LoadLevel();
            while (pendingStart.Count > 0)
            {
                Behaviour b = pendingStart[0];
                pendingStart.RemoveAt(0);
                if (!b.startCalled && b.live)
                {
                    b.startCalled = true;
                    Lifecycle(b, "Start");
                }
            }
            // FixedUpdate runs exactly once per frame at the 1/30 s step here; Unity runs it on
            // its own fixed timestep, 0.02 s by default, so zero, one or several times per
            // rendered frame.
            Each("FixedUpdate");
            Each("Update");
            foreach (Invocation i in invokes.ToArray())
            {
                if (i.owner == null)
                    invokes.Remove(i);
                else if (Time.time + 0.0001f >= i.time)
                {
                    if (i.repeat < 0)
                        invokes.Remove(i);
                    else
                        i.time += i.repeat;
                    Call(i.owner, i.method, null, false);
                }
            }
            foreach (Coroutine c in coroutines.ToArray())
                if (coroutines.Contains(c) && c.Ready())
                    c.Advance();
            foreach (GameObject go in Scene())
                foreach (Component c in go.components.ToArray())
                    if (c is Behaviour && !(c is MonoBehaviour) && ((Behaviour)c).enabled && go.activeInHierarchy)
                        ((Behaviour)c).Tick();
            Each("LateUpdate");
            foreach (KeyValuePair<Object, float> d in destroyQueue.ToArray())
            {
                if (Time.time + 0.0001f < d.Value)
                    continue;
                destroyQueue.Remove(d);
                Object.DestroyImmediate(d.Key);
            }
        }

        private static void Each(string message)
        {
            foreach (GameObject go in Scene())
                foreach (Component c in go.components.ToArray())
                {
                    MonoBehaviour b = c as MonoBehaviour;
                    if (b != null && b.live && b.startCalled && !b.destroyed && go.activeInHierarchy)
                        Lifecycle(b, message);
                }
        }

        private static void LoadLevel()
        {
            string level = pendingLevel;
            pendingLevel = null;
            foreach (GameObject go in Scene())
                if (go.transform.parent == null && !go.keepOnLoad)
                    go.DestroyNow();
            destroyQueue.RemoveAll(d => d.Key == null);
            Application.loadedLevelName = level;
            if (!levels.Contains(level))
                levels.Add(level);
            if (LevelLoading != null)
                LevelLoading(level);
            if (pendingLoad != null)
                pendingLoad.done = true;
            pendingLoad = null;
            // As in Unity, the survivors and the new level's objects hear of it after Awake and OnEnable, before Start.
            foreach (GameObject go in Scene())
                foreach (Component c in go.components.ToArray())
                    if (c is MonoBehaviour && ((MonoBehaviour)c).live)
                        Message((MonoBehaviour)c, "OnLevelWasLoaded", levels.IndexOf(level), true);
        }

        internal static void Lifecycle(Behaviour b, string message)
        {
            if (b is MonoBehaviour)
                Deliver((MonoBehaviour)b, message, null, false);
        }

        internal static bool Message(MonoBehaviour target, string name, object value, bool hasValue)
        {
            if (Find(target.GetType(), name, hasValue) == null && (!hasValue || Find(target.GetType(), name, false) == null))
                return false;
            Deliver(target, name, value, hasValue);
            return true;
        }

        // A message: a coroutine method starts its coroutine.
        private static void Deliver(MonoBehaviour target, string name, object value, bool hasValue)
        {
            IEnumerator routine = Call(target, name, value, hasValue) as IEnumerator;
            if (routine != null && target.live)
                StartCoroutine(target, routine, name);
        }

        // Calls a method by name, public or private, as Unity does.
        internal static object Call(MonoBehaviour target, string name, object value, bool hasValue)
        {
            MethodInfo m = Find(target.GetType(), name, hasValue);
            if (m == null && hasValue)
                m = Find(target.GetType(), name, false);
            if (m == null)
                return null;
            object result = null;
            try
            {
                result = m.Invoke(target, m.GetParameters().Length == 0 ? null : new object[] { value });
            }
            catch (TargetInvocationException e)
            {
                Errors.Add(e.InnerException);
                Debug.LogException(e.InnerException);
            }
            return result;
        }

        private static MethodInfo Find(Type type, string name, bool hasValue)
        {
            string key = type.FullName + ":" + name + ":" + hasValue;
            MethodInfo found;
            if (methods.TryGetValue(key, out found))
                return found;
            for (Type t = type; found == null && t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == name && m.GetParameters().Length == (hasValue ? 1 : 0) && !m.IsGenericMethod)
                    {
                        found = m;
                        break;
                    }
            methods[key] = found;
            return found;
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string name)
        {
            Coroutine c = new Coroutine(owner, name);
            c.stack.Push(routine);
            coroutines.Add(c);
            c.Advance();
            return c;
        }

        internal static void StopCoroutines(Behaviour owner, string name)
        {
            foreach (Coroutine c in coroutines.ToArray())
                if (c.owner == owner && (name == null || c.name == name))
                {
                    c.done = true;
                    coroutines.Remove(c);
                }
        }
    }

    public class YieldInstruction
    {
    }

    public class WaitForSeconds : YieldInstruction
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        internal readonly string name;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal bool done;
        private object waitFor;
        private float until;
        private int frame;

        internal Coroutine(MonoBehaviour owner, string name)
        {
            this.owner = owner;
            this.name = name;
        }

        internal bool Ready()
        {
            if (owner == null || !owner.gameObject.activeInHierarchy)
            {
                Host.coroutines.Remove(this);
                return false;
            }
            if (waitFor is Coroutine)
                return ((Coroutine)waitFor).done;
            if (waitFor is AsyncOperation)
                return ((AsyncOperation)waitFor).isDone;
            if (waitFor is WaitForSeconds)
                return Time.time + 0.0001f >= until;
            return Time.frameCount > frame;
        }

        internal void Advance()
        {
            while (stack.Count > 0)
            {
                IEnumerator top = stack.Peek();
                bool more;
                try
                {
                    more = top.MoveNext();
                }
                catch (Exception e)
                {
                    Host.Errors.Add(e);
                    Debug.LogException(e);
                    stack.Clear();
                    break;
                }
                if (!more)
                {
                    stack.Pop();
                    continue;
                }
                waitFor = top.Current;
                frame = Time.frameCount;
                if (waitFor is IEnumerator)
                {
                    stack.Push((IEnumerator)waitFor);
                    continue;
                }
                if (waitFor is WaitForSeconds)
                    until = Time.time + ((WaitForSeconds)waitFor).seconds;
                return;
            }
            done = true;
            Host.coroutines.Remove(this);
        }
    }

    public class AsyncOperation : YieldInstruction
    {
        internal bool done;

        public bool isDone
        {
            get { return done; }
        }

        public float progress
        {
            // Progress jumps from 0 to 1 when the level loads; Unity reports values in between and
            // holds at 0.9 while scene activation is not allowed.
            get { return done ? 1f : 0f; }
        }

        /// <summary>
        /// Nothing reads this flag: the level loads at the next frame either way, whereas Unity
        /// holds the load short of activation while it is false.
        /// </summary>
        public bool allowSceneActivation = true;
    }
}
