/*
 * Base class of every test here. Parallel test runs are turned off for the whole assembly because
 * Host and the engine's statics are shared. The constructor resets Host and points
 * persistentDataPath at a new temp folder; Dispose asserts that Host recorded no errors and then
 * resets it. Add builds object paths, Scripted sets up a component before it starts, and Kept
 * reads a saved profile value.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
    // Each test starts from an empty engine and its own data folder, and fails if game code threw inside a message.
    public abstract class GameTest : IDisposable
    {
        /// <summary>
        /// A new GUID for each test instance keeps every test's database files apart.
        /// </summary>
        protected readonly string dataPath = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));

        protected GameTest()
        {
            Host.Reset();
            Application.persistentDataPath = dataPath;
        }

        public virtual void Dispose()
        {
            // The errors are checked before Reset, so they are the ones this test's run recorded.
            Assert.Empty(Host.Errors);
            Host.Reset();
        }

        protected static GameAttribute Profile
        {
            get { return SingletonObject<GameAttribute>.instance; }
        }

        // A profile value as the database keeps it.
        protected static string Kept(GameAttribute.DataType type)
        {
            // The row id is the enum member's name; Single throws if that value was never saved.
            return Model.Instance.dataModel.SelectAll<jalriNor.Excel.MarioAttribute>().Single(a => a.id == type.ToString()).value;
        }

        // An object as a scene holds it: created inactive under its parent path, set up, then activated.
        protected static GameObject Add(string path, params Type[] components)
        {
            Transform parent = null;
            string[] names = path.Split('/');
            // Every name except the last is a parent: the first is looked up among root objects,
            // the rest by Transform.Find under the one before, and any that are missing are
            // created. The last name is always a new object, so adding "A/B/c" twice reuses A and
            // B but makes two objects named c.
            for (int i = 0; i < names.Length - 1; i++)
            {
                Transform next = parent == null ? FindRoot(names[i]) : parent.Find(names[i]);
                if (next == null)
                {
                    next = new GameObject(names[i]).transform;
                    next.parent = parent;
                }
                parent = next;
            }
            GameObject go = new GameObject(names[names.Length - 1]);
            go.transform.parent = parent;
            foreach (Type t in components)
                go.AddComponent(t);
            return go;
        }

        private static Transform FindRoot(string name)
        {
            foreach (GameObject go in UnityEngine.Object.FindObjectsOfType(typeof(GameObject)))
                if (go.transform.parent == null && go.name == name)
                    return go.transform;
            return null;
        }

        protected static T Scripted<T>(string path, Action<T> setup) where T : Component
        {
            GameObject go = Add(path);
            // The object is inactive while the component is added and setup runs, so the
            // component's Awake and OnEnable only run on activation and see the fields already
            // set.
            go.SetActive(false);
            T c = go.AddComponent<T>();
            setup(c);
            go.SetActive(true);
            return c;
        }
    }
}
