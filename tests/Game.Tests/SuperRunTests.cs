using System.Collections.Generic;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class SuperRunTests : GameTest
    {
        private static readonly string[] goldNames = { "gold1", "gold2", "gold3", "gold4", "gold5", "gold6", "gold8" };

        // A placeholder prefab: a root with one part whose renderer gives its size.
        private static GameObject Prefab(string name, string tag, string part, Vector3 size)
        {
            GameObject go = new GameObject(name);
            Host.AddResource("SuperRun/" + name, go);
            go.tag = tag;
            if (part != null)
            {
                GameObject child = new GameObject(part, typeof(MeshRenderer));
                child.transform.localScale = size;
                child.transform.parent = go.transform;
            }
            return go;
        }

        private static GameObject Child(GameObject parent, string name, string tag, float z)
        {
            GameObject go = new GameObject(name);
            go.tag = tag;
            go.transform.position = new Vector3(0, 0, z);
            go.transform.parent = parent.transform;
            return go;
        }

        // The SuperRun scene: the normal HUD the Controller looks up, the player standing still
        // (the test moves it), and the creator with its prefab lists.
        private static PlatformCreator Scene()
        {
            string panel = "UI Root/Camera/Anchor/game（normal)panel/";
            Add(panel + "JoyStick", typeof(UIWidget), typeof(JoyStick));
            Add(panel + "Jump", typeof(Button));
            Add(panel + "Attack", typeof(Button));
            Scripted<Controller>("player", c =>
            {
                c.enabled = false;
                c.jumpValue = 15;
            });

            GameObject block = Prefab("Block", "prop", "Block1", new Vector3(2, 2, 2));
            block.transform.Find("Block1").gameObject.AddComponent<ItemBaseScriptForRun>();
            GameObject box = Prefab("Mysterybox", "prop", "Mysterybox", new Vector3(2, 2, 2));
            box.transform.Find("Mysterybox").gameObject.AddComponent<ItemBaseScriptForRun>();
            List<GameObject> props = new List<GameObject>
            {
                block, box,
                Prefab("Spike", "prop", "spike", new Vector3(2, 1, 2)),
                Prefab("Wall", "prop", "wall", new Vector3(6, 3, 1)),
                Prefab("Wood", "prop", "wood", new Vector3(2, 2, 2)),
                Prefab("Wood2", "prop", "wood", new Vector3(2, 1, 1.5f)),
                Prefab("Platform", "prop", "platform2", new Vector3(4, 1, 8)),
                Prefab("Kela", "prop", null, Vector3.zero),
                Prefab("Mushroom", "prop", null, Vector3.zero),
                Prefab("Dragon", "prop", null, Vector3.zero),
            };
            List<GameObject> golds = new List<GameObject>();
            foreach (string name in goldNames)
                golds.Add(Prefab(name, "gold", "coin", Vector3.one));

            // A designed section: two floors, a block, a gold line, a single coin and a rock.
            GameObject section = Prefab("section1", "Untagged", null, Vector3.zero);
            Child(section, "floor", "floor", -20);
            Child(section, "floor", "floor", 20);
            Child(section, "Block", "prop", 10);
            Child(section, "gold3", "gold", -10);
            Child(section, "Gold1", "gold", 0);
            Child(section, "rock", "Untagged", 5);

            return Scripted<PlatformCreator>("SuperRun", c =>
            {
                c.platforms = new[] { Prefab("floor", "floor", "di mian_2", new Vector3(6, 1, 40)), Prefab("floorLong", "floor", "di mian_2", new Vector3(6, 1, 60)) };
                c.props = props.ToArray();
                c.golds = golds.ToArray();
                c.platformPrefabs = new[] { section };
                c.trimmings = new[] { Prefab("tree", "Untagged", "leaves", Vector3.one) };
            });
        }

        private static IEnumerable<Atom> Pools(PlatformCreator creator)
        {
            yield return creator.platformSet.getByName("floor");
            yield return creator.platformSet.getByName("floorLong");
            foreach (string name in new[] { "Block", "Mysterybox", "Spike", "Wall", "Wood", "Wood2", "Platform", "Kela", "Mushroom" })
                yield return creator.propSet.getByName(name);
            foreach (string name in goldNames)
                yield return creator.goldSet.getByName(name);
        }

        [Fact]
        public void TrackIsLaidAheadAndWhatIsPassedReturnsToThePools()
        {
            PlatformCreator creator = Scene();
            Host.Step();
            Transform player = Controller.instance.transform;
            Assert.Equal(40f, creator.platformSet.getLengthByFullName("floor(Clone)"));
            Assert.Equal(60f, creator.platformSet.getLengthByFullName("floorLong(Clone)"));

            int mostEarly = 0, mostLate = 0;
            for (int frame = 1; frame <= 2000; frame++)
            {
                player.position += new Vector3(0, 0, 1);
                Host.Step();
                float ahead = float.MinValue, behind = float.MaxValue;
                foreach (GameObject floor in GameObject.FindGameObjectsWithTag("floor"))
                {
                    float half = creator.platformSet.getLengthByFullName(floor.name) / 2;
                    ahead = Mathf.Max(ahead, floor.transform.position.z + half);
                    behind = Mathf.Min(behind, floor.transform.position.z - half);
                }
                Assert.True(ahead >= player.position.z + creator.forwardLength, "no track ahead at frame " + frame);
                // the oldest piece goes once its end is backLength behind; the longest piece is the 80 m section
                Assert.True(behind >= player.position.z - creator.backLength - 80 - creator.jumpLength, "track left behind at frame " + frame);
                if (frame <= 500)
                    mostEarly = Mathf.Max(mostEarly, Host.objects.Count);
                else
                    mostLate = Mathf.Max(mostLate, Host.objects.Count);
            }
            // 2 km of track, yet no more objects than in the first 500 m: what was passed is reused or gone.
            Assert.True(mostLate < mostEarly * 1.5f, mostEarly + " objects early, " + mostLate + " late");
            foreach (Atom pool in Pools(creator))
                Assert.True(pool.reserves.Count <= pool.reserveCount, pool.name);
            Assert.Contains(Pools(creator), pool => pool.reserves.Count > 0);
        }

        [Fact]
        public void PropGroupFitsTheLengthItWasGiven()
        {
            PlatformCreator creator = Scene();
            Host.Step();
            for (int i = 0; i < 400; i++)
            {
                float start = 200 * i, left = creator.jumpLength + (i % 40) * 1.5f;
                PropGroup group = creator.propSet.getRandPropGroup(start, left);
                PlatformAll holder = new PlatformAll(null, null, null, left);
                group.addToPlatform(holder);
                foreach (Transform t in holder.all.transform)
                {
                    float half = t.CompareTag("prop") ? creator.propSet.getByName(t.name.Replace("(Clone)", "")).length / 2 : 0;
                    Assert.InRange(t.position.z - half, start - 0.001f, start + left + 0.001f);
                    Assert.InRange(t.position.z + half, start - 0.001f, start + left + 0.001f);
                }
            }
        }

        [Fact]
        public void ReusedBlockIsWholeAgain()
        {
            PlatformCreator creator = Scene();
            Host.Step();
            foreach (string name in new[] { "Block", "Mysterybox" })
            {
                Prop prop = creator.propSet.getByName(name);
                GameObject go = prop.getReserves();
                string partName = name == "Block" ? "Block1" : "Mysterybox";
                Transform part = go.transform.Find(partName);
                Vector3 position = part.localPosition, scale = part.localScale;

                // bounced by the mystery action, then broken by the player
                ActionTools.mysteryAction(part.gameObject);
                Host.Run(0.5f);
                Assert.NotEqual(scale, part.localScale);
                part.gameObject.SetActiveRecursively(false);

                creator.propSet.delete(go);
                Assert.False(go.activeSelf);
                GameObject again = prop.getReserves();
                Assert.Same(go, again);
                Host.Run(1);
                Assert.True(part.gameObject.activeInHierarchy);
                Assert.Equal(position, part.localPosition);
                Assert.Equal(scale, part.localScale);
                Assert.Null(part.GetComponent<iTween>());
            }
        }
    }
}
