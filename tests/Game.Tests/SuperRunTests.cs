/*
 * Runs the SuperRun scene without a player at the controls. Scene sets Host.LevelLoading to build
 * placeholder prefabs and a creator through Runner, then loads the level and lets the creator lay
 * track. The main test moves the player with a scripted finger (Jumps) and a frame-by-frame
 * overlap pass (Triggers) that stands in for physics trigger events. Each frame it checks that the
 * player has not fallen, that track reaches far enough ahead, and how many objects exist. Two more
 * tests check that prop groups stay inside the length they are given, and that a pooled block is
 * restored after being bounced and broken.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // The endless runner loaded by its name, as the menu's start buttons load it on a very low device.
    public class SuperRunTests : LevelPlayScene
    {
        /// <summary>
        /// Runner makes one coin prefab for each name here, and Pools looks up one pool for each
        /// name here, so the two always cover the same set.
        /// </summary>
        private static readonly string[] goldNames = { "gold1", "gold2", "gold3", "gold4", "gold5", "gold6", "gold8" };
        /// <summary>
        /// Path of the coin-count label; the main test expects its text to equal the number of
        /// coins Triggers counted.
        /// </summary>
        private const string Coins = Title + "/game（normal)_game_money_number_txt";

        // A placeholder prefab: a root with one part whose renderer gives its size.
        private static GameObject Prefab(string name, string tag, string part, Vector3 size)
        {
            GameObject go = new GameObject(name);
            // The prefab is registered under a SuperRun/ path using its own name, and the same
            // reference is also returned for the creator's lists.
            Host.AddResource("SuperRun/" + name, go);
            go.tag = tag;
            // A null part gives a bare root with no renderer, as used for Kela, Mushroom, Dragon
            // and the section.
            if (part != null)
            {
                GameObject child = new GameObject(part, typeof(MeshRenderer));
                // The part's scale stands for its size, so a floor made with (6, 1, 40) is 40 long
                // along z.
                child.transform.localScale = size;
                child.transform.parent = go.transform;
            }
            return go;
        }

        // A part the player stands on (a floor, its top at the root) or touches (a coin, a spike).
        private static GameObject Part(GameObject prefab, bool trigger)
        {
            // Child 0 is the part made by Prefab, so this only works for prefabs built with a
            // part.
            GameObject part = prefab.transform.GetChild(0).gameObject;
            part.AddComponent<BoxCollider>().isTrigger = trigger;
            // A solid part is lowered by half its height so its top face sits at the root's y; a
            // floor 1 high moves to y -0.5 and its top lies at 0, while trigger parts stay centred
            // on the root.
            if (!trigger)
                part.transform.localPosition = new Vector3(0, -part.transform.localScale.y / 2, 0);
            return part;
        }

        /// <summary>
        /// Places an empty marker with this name and tag under the parent at world z; a section
        /// carries only names, tags and positions, with no parts.
        /// </summary>
        private static GameObject Child(GameObject parent, string name, string tag, float z)
        {
            GameObject go = new GameObject(name);
            go.tag = tag;
            go.transform.position = new Vector3(0, 0, z);
            go.transform.parent = parent.transform;
            return go;
        }

        // The SuperRun scene: a normal level's HUD and player, and the creator with its prefab lists;
        // the player as its prefab is tuned (the game's own tuning, JumpValueUI1's fourth).
        private static PlatformCreator Scene(string missing = null)
        {
            // A fixed seed makes the creator's random choices, and so the track, the same on every
            // run.
            Random.seed = 16;
            // The hook runs during LoadLevel below: the objects are built first, then the player's
            // upward gravity, downward gravity and jump are set from entries 0, 1 and 2 of
            // JumpValueUI1.default4.
            Host.LevelLoading = name =>
            {
                Objects(() => Runner(missing));
                float[] tuning = JumpValueUI1.default4;
                Controller.instance.upGravity = tuning[0];
                Controller.instance.downGravity = tuning[1];
                Controller.instance.jumpValue = tuning[2];
            };
            Application.LoadLevel("SuperRun");
            // Letting the scene run 2.5 seconds gives the creator time to lay its first track
            // before tests read PlatformCreator.creator.
            Host.Run(2.5f);
            return PlatformCreator.creator;
        }

        /// <summary>
        /// Builds ten props, seven golds, one designed section, two floors 40 and 60 long, and a
        /// tree trimming; missing removes one prop by name from the props only.
        /// </summary>
        private static void Runner(string missing)
        {
            GameObject block = Prefab("Block", "prop", "Block1", new Vector3(2, 2, 2));
            // ReusedBlockIsWholeAgain later finds these Block1 and Mysterybox parts by name.
            block.transform.Find("Block1").gameObject.AddComponent<ItemBaseScriptForRun>();
            GameObject box = Prefab("Mysterybox", "prop", "Mysterybox", new Vector3(2, 2, 2));
            box.transform.Find("Mysterybox").gameObject.AddComponent<ItemBaseScriptForRun>();
            GameObject spike = Prefab("Spike", "prop", "spike", new Vector3(2, 1, 1.5f));
            // The spike's part is a trigger carrying SpikeSpikeScript, which Jumps searches for to
            // decide when to jump.
            Part(spike, true).AddComponent<SpikeSpikeScript>();
            List<GameObject> props = new List<GameObject>
            {
                block, box, spike,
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
            {
                GameObject gold = Prefab(name, "gold", "coin", Vector3.one);
                // Each coin part is a trigger carrying CoinScript, which is what Triggers counts.
                Part(gold, true).AddComponent<CoinScript>();
                golds.Add(gold);
            }

            // A designed section: two floors, a block, a spike, a gold line, a single coin and a rock.
            GameObject section = Prefab("section1", "Untagged", null, Vector3.zero);
            Child(section, "floor", "floor", -20);
            Child(section, "floor", "floor", 20);
            Child(section, "Block", "prop", 10);
            Child(section, "Spike", "prop", -5);
            Child(section, "gold3", "gold", -10);
            Child(section, "Gold1", "gold", 0);
            Child(section, "rock", "Untagged", 5);

            GameObject floor = Prefab("floor", "floor", "di mian_2", new Vector3(6, 1, 40));
            GameObject floorLong = Prefab("floorLong", "floor", "di mian_2", new Vector3(6, 1, 60));
            // Making both floors solid lets the character stand on them and lets Floor's downward
            // ray hit them.
            Part(floor, false);
            Part(floorLong, false);
            Scripted<PlatformCreator>("SuperRun", c =>
            {
                c.transform.position = new Vector3(2, 0, 0);
                c.platforms = new[] { floor, floorLong };
                // With null no name matches, so all ten props stay; with "Wood" only that prefab
                // is left out.
                c.props = props.Where(p => p.name != missing).ToArray();
                c.golds = golds.ToArray();
                c.platformPrefabs = new[] { section };
                c.trimmings = new[] { Prefab("tree", "Untagged", "leaves", Vector3.one) };
            });
        }

        /// <summary>
        /// Yields the creator's pools for both floors, nine of the props and every gold name, which
        /// the main test checks for reserves at its end.
        /// </summary>
        private static IEnumerable<Atom> Pools(PlatformCreator creator)
        {
            yield return creator.platformSet.getByName("floor");
            yield return creator.platformSet.getByName("floorLong");
            foreach (string name in new[] { "Block", "Mysterybox", "Spike", "Wall", "Wood", "Wood2", "Platform", "Kela", "Mushroom" })
                yield return creator.propSet.getByName(name);
            foreach (string name in goldNames)
                yield return creator.goldSet.getByName(name);
        }

        // The physics' part: a coin or spike the player's body comes to overlap hears OnTriggerEnter.
        private static int Triggers(Collider player, HashSet<Collider> touching)
        {
            // Returns the number of coins first touched during this call.
            int coins = 0;
            foreach (ItemBaseScript item in Object.FindObjectsOfType(typeof(ItemBaseScript)))
            {
                Collider c = item.GetComponent<Collider>();
                if (c == null || !c.enabled || !item.gameObject.activeInHierarchy)
                    continue;
                // The touching set makes each entry fire OnTriggerEnter only once: Add returns
                // false while the collider is still overlapping, and the collider is removed once
                // it stops overlapping, so a later overlap fires again.
                if (!c.bounds.Intersects(player.bounds))
                    touching.Remove(c);
                else if (touching.Add(c))
                {
                    coins += item is CoinScript ? 1 : 0;
                    item.SendMessage("OnTriggerEnter", player);
                }
            }
            return coins;
        }

        // The floor under a point, within reach of the feet.
        private static Collider Floor(Vector3 at)
        {
            // The ray starts 1 above the point and is 1.1 long, so it reaches 0.1 below the feet;
            // trigger hits such as coins and spikes are skipped.
            return Physics.RaycastAll(at + Vector3.up, Vector3.down, 1.1f).Select(h => h.collider).FirstOrDefault(c => !c.isTrigger);
        }

        // The player's finger: it holds the joystick up and taps jump near a floor's end and before a spike,
        // but runs into the first spike it can be knocked back from without falling.
        private static bool Jumps(bool hurt)
        {
            Vector3 at = Controller.instance.transform.position;
            Collider floor = Floor(at);
            // The finger acts only while the player is grounded and standing over a floor.
            if (!Controller.instance.characterController.isGrounded || floor == null)
                return false;
            foreach (SpikeSpikeScript spike in Object.FindObjectsOfType(typeof(SpikeSpikeScript)))
            {
                // Distance from the player to the spike's near edge; the finger jumps when that
                // edge is between 0.5 and 1.3 ahead.
                float ahead = spike.collider.bounds.min.z - at.z;
                // Before the first hurt, the finger jumps a spike only if the floor began less
                // than 4 behind the player. For example, at z 100 a floor starting at 98 gives 98
                // > 96, so it jumps; a floor starting at 90 gives no jump, and the player runs
                // into the spike. After the first hurt, every spike is jumped.
                if (ahead > 0.5f && ahead < 1.3f && (hurt || floor.bounds.min.z > at.z - 4))
                    return true;
            }
            // Near a floor's end it jumps: a floor ending at 120 with the player at 119.5 leaves
            // 0.5 < 0.8.
            return floor.bounds.max.z - at.z < 0.8f;
        }

        [Fact]
        public void PlayerRunsTheEndlessTrackCollectingCoinsAndHurtBySpikes()
        {
            PlatformCreator creator = Scene();
            Transform player = Controller.instance.transform;
            Collider body = Controller.instance.characterController;
            // The full-health text is read once here; any later change to it marks the player as
            // hurt.
            string full = Text(Health);

            Ui.Press(GameObject.Find(Hud + "/JoyStick"), new Vector2(640, 360));
            // Pressing the joystick at the screen centre and dragging 200 up holds it forward for
            // the whole run, until Release.
            Ui.Drag(new Vector2(640, 560));
            HashSet<Collider> touching = new HashSet<Collider>();
            int mostEarly = 0, mostLate = 0, coins = 0;
            bool hurt = false;
            // The run ends once the player is both past z 400 and hurt, or after 6000 frames; if
            // the cap is reached, the assertions after the loop report what fell short.
            for (int frame = 1; frame <= 6000 && (player.position.z < 400 || !hurt); frame++)
            {
                if (Jumps(hurt))
                    Tap("Jump");
                else
                    Host.Step();
                coins += Triggers(body, touching);
                hurt |= Text(Health) != full;
                Assert.True(player.position.y > -10, "fell at " + player.position);

                float ahead = float.MinValue;
                foreach (GameObject f in GameObject.FindGameObjectsWithTag("floor"))
                    ahead = Mathf.Max(ahead, f.transform.position.z + creator.platformSet.getLengthByFullName(f.name) / 2);
                // The furthest floor end must lie at least the creator's forwardLength minus 1
                // beyond the player in every frame.
                Assert.True(ahead >= player.position.z + creator.forwardLength - 1, "no track ahead at " + player.position);
                // Peak object counts are kept separately for before and after z 150, for the reuse
                // check below.
                if (player.position.z < 150)
                    mostEarly = Mathf.Max(mostEarly, Host.objects.Count);
                else
                    mostLate = Mathf.Max(mostLate, Host.objects.Count);
            }
            Ui.Release();
            Assert.True(player.position.z >= 400, "ran to " + player.position);
            Assert.True(coins > 0);
            Assert.Equal(coins.ToString(), Text(Coins));
            Assert.True(hurt, "never hurt");
            // what was passed is reused or gone: no more objects far out than near the start
            Assert.True(mostLate < mostEarly * 1.5f, mostEarly + " objects early, " + mostLate + " late");
            foreach (Atom pool in Pools(creator))
                Assert.True(pool.reserves.Count <= pool.reserveCount, pool.name);
            Assert.Contains(Pools(creator), pool => pool.reserves.Count > 0);
        }

        [Theory]
        [InlineData(null)]
        // a runner without one of the props a platform may carry on top
        [InlineData("Wood")]
        public void PropGroupLiesWithinTheLengthItTakes(string missing)
        {
            PlatformCreator creator = Scene(missing);
            Host.Step();
            for (int i = 0; i < 400; i++)
            {
                // Starts are 200 apart so groups never share space; the space left grows from
                // jumpLength by 1.5 at each step, up to jumpLength + 58.5, and the cycle repeats
                // ten times over the 400 groups.
                float start = 200 * i, left = creator.jumpLength + (i % 40) * 1.5f;
                PropGroup group = creator.propSet.getRandPropGroup(start, left);
                // A holder made with only a length, so the group's placed children can be read
                // from holder.all.
                PlatformAll holder = new PlatformAll(null, null, null, left);
                group.addToPlatform(holder);
                foreach (Transform t in holder.all.transform)
                {
                    // Props are measured by their pool's length after "(Clone)" is stripped from
                    // the name; any other child counts as a point.
                    float half = t.CompareTag("prop") ? creator.propSet.getByName(t.name.Replace("(Clone)", "")).length / 2 : 0;
                    // Each near edge must lie within [start, start + left]; each far edge may
                    // reach the larger of left and the group's allLength, with 0.001 tolerance.
                    Assert.InRange(t.position.z - half, start - 0.001f, start + left + 0.001f);
                    Assert.InRange(t.position.z + half, start - 0.001f, start + Mathf.Max(left, group.allLength) + 0.001f);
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
                // The object is taken from the pool first, so the later getReserves can be checked
                // to return the same instance.
                GameObject go = prop.getReserves();
                string partName = name == "Block" ? "Block1" : "Mysterybox";
                Transform part = go.transform.Find(partName);
                Vector3 position = part.localPosition, scale = part.localScale;

                // bounced by the mystery action, then broken by the player
                ActionTools.mysteryAction(part.gameObject);
                Host.Run(0.5f);
                Assert.NotEqual(scale, part.localScale);
                part.gameObject.SetActiveRecursively(false);

                // Deleting returns the object to its pool and deactivates its root; the part was
                // already switched off as if broken.
                creator.propSet.delete(go);
                Assert.False(go.activeSelf);
                GameObject again = prop.getReserves();
                Assert.Same(go, again);
                Host.Run(1);
                // After a second, the reused part must be active again, with its original position
                // and scale and no iTween left on it.
                Assert.True(part.gameObject.activeInHierarchy);
                Assert.Equal(position, part.localPosition);
                Assert.Equal(scale, part.localScale);
                Assert.Null(part.GetComponent<iTween>());
            }
        }
    }
}
