// Stand-in for Unity's GameObject: name, tag, layer, the active flag (Unity 4's `active` and
// SetActiveRecursively too), components and the messages that follow activation.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool keepOnLoad;
        internal bool isAsset;
        private readonly Transform ownTransform;

        public string tag = "Untagged";
        public int layer;
        public bool activeSelf { get; internal set; }

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name) : this(name, true)
        {
            Host.objects.Add(this);
        }

        public GameObject(string name, params Type[] types) : this(name)
        {
            foreach (Type t in types)
                AddComponent(t);
        }

        internal GameObject(string name, bool unregistered)
        {
            this.name = name;
            activeSelf = true;
            ownTransform = new Transform();
            ownTransform.owner = this;
            components.Add(ownTransform);
        }

        public Transform transform
        {
            get { return ownTransform; }
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        public bool activeInHierarchy
        {
            get
            {
                if (!activeSelf || destroyed)
                    return false;
                Transform parent = ownTransform.parentTransform;
                return parent == null ? !isAsset : parent.gameObject.activeInHierarchy;
            }
        }

        public bool active
        {
            get { return activeInHierarchy; }
            set { SetActive(value); }
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
            Activate();
        }

        public void SetActiveRecursively(bool state)
        {
            foreach (GameObject go in Tree())
                go.activeSelf = state;
            Activate();
        }

        public bool CompareTag(string tag)
        {
            return this.tag == tag;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type, true);
            c.owner = this;
            components.Add(c);
            Activate();
            return c;
        }

        public T GetComponent<T>() where T : Component
        {
            return (T)GetComponent(typeof(T));
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in components)
                if (type.IsInstanceOfType(c) && !c.destroyed)
                    return c;
            return null;
        }

        public Component GetComponent(string type)
        {
            foreach (Component c in components)
                if (c.GetType().Name == type && !c.destroyed)
                    return c;
            return null;
        }

        public T[] GetComponents<T>() where T : Component
        {
            List<T> found = new List<T>();
            foreach (Component c in components)
                if (c is T && !c.destroyed)
                    found.Add((T)c);
            return found.ToArray();
        }

        public T GetComponentInChildren<T>() where T : Component
        {
            T[] all = GetComponentsInChildren<T>();
            return all.Length > 0 ? all[0] : null;
        }

        public T[] GetComponentsInChildren<T>()
        {
            return GetComponentsInChildren<T>(false);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            List<T> found = new List<T>();
            foreach (GameObject go in Tree())
                if (includeInactive || go.activeInHierarchy)
                    foreach (Component c in go.components)
                        if (c is T && !c.destroyed)
                            found.Add((T)(object)c);
            return found.ToArray();
        }

        public void SendMessage(string methodName)
        {
            SendMessage(methodName, null, SendMessageOptions.RequireReceiver);
        }

        public void SendMessage(string methodName, object value)
        {
            SendMessage(methodName, value, SendMessageOptions.RequireReceiver);
        }

        public void SendMessage(string methodName, SendMessageOptions options)
        {
            SendMessage(methodName, null, options);
        }

        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            bool received = false;
            if (!activeInHierarchy)
                return;
            foreach (Component c in components.ToArray())
                if (c is MonoBehaviour && !c.destroyed)
                    received |= Host.Message((MonoBehaviour)c, methodName, value, value != null);
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        public void BroadcastMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            // The options argument is never read: each object in the tree gets
            // DontRequireReceiver, so no error is logged even when nothing receives the message,
            // whereas Unity logs one under RequireReceiver.
            foreach (GameObject go in Tree())
                if (go.activeInHierarchy)
                    go.SendMessage(methodName, value, SendMessageOptions.DontRequireReceiver);
        }

        public Renderer renderer { get { return GetComponent<Renderer>(); } }

        public Collider collider { get { return GetComponent<Collider>(); } }

        public Animation animation { get { return GetComponent<Animation>(); } }

        public Camera camera { get { return GetComponent<Camera>(); } }

        public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }

        public static GameObject Find(string name)
        {
            if (name.Contains("/"))
            {
                string[] parts = name.TrimStart('/').Split(new char[] { '/' }, 2);
                foreach (GameObject root in Host.Scene())
                {
                    if (root.transform.parent != null || root.name != parts[0] || !root.activeInHierarchy)
                        continue;
                    Transform found = root.transform.Find(parts[1]);
                    if (found != null && found.gameObject.activeInHierarchy)
                        return found.gameObject;
                }
                return null;
            }
            foreach (GameObject go in Host.Scene())
                if (go.name == name && go.activeInHierarchy)
                    return go;
            return null;
        }

        public static GameObject FindWithTag(string tag)
        {
            GameObject[] all = FindGameObjectsWithTag(tag);
            return all.Length > 0 ? all[0] : null;
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return FindWithTag(tag);
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            // A tag that was never defined just finds nothing here, since this stub keeps no list
            // of tags; Unity throws a UnityException for a tag missing from the tag manager.
            List<GameObject> found = new List<GameObject>();
            foreach (GameObject go in Host.Scene())
                if (go.tag == tag && go.activeInHierarchy)
                    found.Add(go);
            return found.ToArray();
        }

        internal List<GameObject> Tree()
        {
            List<GameObject> all = new List<GameObject>();
            all.Add(this);
            for (int i = 0; i < all.Count; i++)
                foreach (Transform child in all[i].transform.children)
                    all.Add(child.gameObject);
            return all;
        }

        // Brings every behaviour of this tree in line with its activation: Awake once, OnEnable and
        // OnDisable on change, Start before the first Update, coroutines ended when deactivated.
        internal void Activate()
        {
            foreach (GameObject go in Tree())
            {
                bool alive = go.activeInHierarchy;
                foreach (Component c in go.components.ToArray())
                {
                    Behaviour b = c as Behaviour;
                    if (b == null || b.destroyed || go.destroyed)
                        continue;
                    if (alive && !b.awoken)
                    {
                        b.awoken = true;
                        Host.Lifecycle(b, "Awake");
                    }
                    bool live = go.activeInHierarchy && b.enabled && !b.destroyed;
                    if (live && !b.live)
                    {
                        b.live = true;
                        Host.Lifecycle(b, "OnEnable");
                        if (!b.startCalled && !Host.pendingStart.Contains(b))
                            Host.pendingStart.Add(b);
                    }
                    else if (!live && b.live)
                    {
                        b.live = false;
                        Host.Lifecycle(b, "OnDisable");
                    }
                    if (!go.activeInHierarchy)
                        Host.StopCoroutines(b, null);
                }
            }
        }

        internal void DestroyNow()
        {
            if (destroyed)
                return;
            List<GameObject> tree = Tree();
            foreach (GameObject go in tree)
                foreach (Component c in go.components.ToArray())
                    if (c is Behaviour && ((Behaviour)c).live)
                    {
                        ((Behaviour)c).live = false;
                        Host.Lifecycle((Behaviour)c, "OnDisable");
                    }
            foreach (GameObject go in tree)
                foreach (Component c in go.components.ToArray())
                    c.DestroyNow();
            foreach (GameObject go in tree)
            {
                go.destroyed = true;
                Host.objects.Remove(go);
            }
            Transform parent = transform.parentTransform;
            if (parent != null)
                parent.children.Remove(transform);
        }
    }

    public enum SendMessageOptions
    {
        RequireReceiver,
        DontRequireReceiver
    }
}
