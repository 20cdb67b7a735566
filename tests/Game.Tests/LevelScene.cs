/*
 * Builds the objects a normal level's scripts find by path, and a player prefab registered as
 * resources, then offers helpers that send the physics and UI events a test needs. LoadLevel hooks
 * Host.LevelLoading so that, as the game loads a level, Build runs first, then the caller's extra
 * objects, then Player; Objects runs the same three steps directly. Player has to come last
 * because it finds LevelController, which Build places with its start point, and adds LevelLoader
 * there after every resource it registers. Touch, Collide, Click and Text then act on what was
 * built, by the same paths.
 */
using System.Reflection;
using jalriNor.UI;
using UnityEngine;

namespace Game.Tests
{
    // A normal level's scene with the objects its code looks up, and the player as its prefab holds it.
    public abstract class LevelScene : GameTest
    {
        protected const string Anchor = "UI Root/Camera/Anchor";
        protected const string Hud = Anchor + "/game（normal)panel";
        protected const string Title = Hud + "/game（normal)_title";
        protected const string Health = Title + "/game（normal)_hp_bg/game（normal)_hp_txt";

        // Loads a level ("level"+n, "Boss"+n, "Tutorial1"...) and lets its loading panel run out; `more`
        // adds the objects of that kind of level before the player is placed.
        protected static void LoadLevel(string level, System.Action more = null)
        {
            // Assigning with = replaces any handler set before, and the loaded level's name is not
            // used, so every level gets the same base objects.
            Host.LevelLoading = name =>
            {
                Build();
                if (more != null)
                    more();
                Player();
            };
            Application.LoadLevel(level);
            Host.Run(2.5f);
        }

        private static void Build()
        {
            // Click later finds this object for its UICamera, so it must exist under exactly this
            // path.
            Add("UI Root/Camera", typeof(Camera), typeof(UICamera));
            // Four HUD labels sit under the title bar: money, attack count, hit points and
            // character level; the hit point one is the Health path above.
            foreach (string label in new[] { "/game（normal)_game_money_number_txt", "/game（normal)_attack_bg/game（normal)_attack_count_txt",
                "/game（normal)_hp_bg/game（normal)_hp_txt", "/game（normal)_character_level_bg/game（normal)_character_level_txt" })
                Add(Title + label, typeof(UILabel));
            Add(Title + "/game（normal)_hp_bg/game（normal)_hp_progress", typeof(UISprite));
            Add(Title + "/game（normal)_hp_bg/game（normal)_hp_icon");
            Add(Title + "/game（normal)_attack_bg/game（normal)_attack_icon");
            // There are three of each: character head backgrounds, stars, and item buttons, each
            // button with its count label beneath it.
            for (int i = 1; i <= 3; i++)
            {
                Add(Title + "/game（normal)_character" + i + "_head_bg");
                Add(Title + "/game（normal)_star" + i);
                Add(Hud + "/game（normal)_item" + i + "_button", typeof(UIEvent));
                Add(Hud + "/game（normal)_item" + i + "_button/game（normal)_item" + i + "_count_txt", typeof(UILabel));
            }
            // The joystick's two transform fields are filled by hand with the background and move
            // sprites made under it.
            JoyStick joystick = Add(Hud + "/JoyStick", typeof(UIWidget), typeof(JoyStick)).GetComponent<JoyStick>();
            joystick.joyBackground = Add(Hud + "/JoyStick/background", typeof(UISprite)).transform;
            joystick.joyMoveImage = Add(Hud + "/JoyStick/move", typeof(UISprite)).transform;
            Add(Hud + "/Jump", typeof(Button));
            Add(Hud + "/Attack", typeof(Button));

            Add(Anchor + "/loadingpanel", typeof(GameObjectPoolRegister));
            Add(Anchor + "/loadingpanel/loading_progress_bg/loading_progress", typeof(UIStretch));
            Add(Anchor + "/loadingpanel/loading_progress_bg/mushroom", typeof(UIAnchor));
            Add(Anchor + "/loadingpanel/loading_text", typeof(UILabel));
            Add(Anchor + "/failpanel/fail_continue_button", typeof(UIEvent));
            Add(Anchor + "/successpanel", typeof(GameObjectPoolRegister));
            Add(Anchor + "/successpanel/success_money_number_txt", typeof(UILabel));
            Add(Anchor + "/successpanel/success_exp_number_txt", typeof(UILabel));
            for (int i = 1; i <= 3; i++)
                Add(Anchor + "/successpanel/success_star" + i);
            // The panel is deactivated only after its star children exist. GameObject.Find sees
            // active objects only, so this lookup works because the panel is still active;
            // afterwards the panel starts hidden with all its children.
            GameObject.Find(Anchor + "/successpanel").SetActiveRecursively(false);
            Scripted<SoundManager>("SoundManager", s => s.IsDestroy = true);
            Add("UIManager", typeof(UIManager), typeof(UIHandler), typeof(DoodleGameUIManager));

            // Worked example: the ground box sits at y -0.5 with height 1, so its top face is at y
            // 0 and spans x and z from -20 to 20; the start point (2, 0, 3) therefore lies on that
            // top face.
            Add("LevelController/startPoint").transform.position = new Vector3(2, 0, 3);
            Transform ground = Add("ground", typeof(BoxCollider)).transform;
            ground.position = new Vector3(0, -0.5f, 0);
            ground.localScale = new Vector3(40, 1, 40);
            // The MainCamera tag is what Camera.main looks for.
            Add("Main Camera", typeof(Camera), typeof(CameraLookAt)).tag = "MainCamera";
        }

        // The player prefab's parts that its scripts look up, registered as the characters' prefabs; LevelLoader places it.
        private static void Player()
        {
            // Six hats, hats/hat_01 to hats/hat_06, are each their own object with a MeshRenderer.
            for (int i = 1; i <= 6; i++)
                Host.AddResource("hats/hat_0" + i, new GameObject("hat_0" + i, typeof(MeshRenderer)));
            // Substring(7) drops the seven characters of "prefab/", so the objects are named
            // fallIntoWater, Sudduxian and BenPao.
            foreach (string effect in new[] { "prefab/fallIntoWater", "prefab/Sudduxian", "prefab/BenPao" })
                Host.AddResource(effect, new GameObject(effect.Substring(7), typeof(ParticleSystem)));

            // One object is registered under players/player01, player02 and player03, so all three
            // characters share it, and the components added below land on that same registered
            // object.
            GameObject player = new GameObject("player0");
            for (int n = 1; n <= 3; n++)
                Host.AddResource("players/player0" + n, player);
            player.tag = "player";
            player.AddComponent<CharacterController>().center = new Vector3(0, 1, 0);
            Animation animation = player.AddComponent<Animation>();
            AnimationManager animations = player.AddComponent<AnimationManager>();
            // Every public field of type AnimationSet gets a one-second clip named after the
            // field. The clip is added to the Animation under that same name and set into the
            // field, so each set the manager holds has a playable clip.
            foreach (FieldInfo f in typeof(AnimationManager).GetFields())
                if (f.FieldType == typeof(AnimationManager.AnimationSet))
                {
                    AnimationClip clip = new AnimationClip { name = f.Name, length = 1 };
                    animation.AddClip(clip, f.Name);
                    f.SetValue(animations, new AnimationManager.AnimationSet { animation = clip });
                }
            Controller controller = player.AddComponent<Controller>();
            controller.head = Child(player, "head");
            Child(player, "maliao").AddComponent<MeshRenderer>();
            Child(player, "bulletPoint");
            // There are two trigger spheres: trigger, tagged like the player itself, and
            // goldActionTrigger, tagged playerGold.
            GameObject trigger = Child(player, "trigger");
            trigger.tag = "player";
            trigger.AddComponent<SphereCollider>().isTrigger = true;
            GameObject gold = Child(player, "goldActionTrigger");
            gold.tag = "playerGold";
            gold.AddComponent<SphereCollider>().isTrigger = true;
            // If LevelController is missing, Find returns null and this line throws, so Build must
            // have run first.
            GameObject.Find("LevelController").AddComponent<LevelLoader>();
        }

        /// <summary>
        /// The child is placed at its parent's origin.
        /// </summary>
        private static GameObject Child(GameObject parent, string name)
        {
            GameObject child = new GameObject(name);
            child.transform.parent = parent.transform;
            child.transform.localPosition = Vector3.zero;
            return child;
        }

        /// <summary>
        /// The item lives under items/ as a trigger box at the given position, the origin by
        /// default. T is added only after the trigger box and position are set, so both are in
        /// place when T first runs.
        /// </summary>
        protected static GameObject Item<T>(string name, Vector3 position = default(Vector3)) where T : Component
        {
            GameObject item = Add("items/" + name, typeof(BoxCollider));
            item.GetComponent<BoxCollider>().isTrigger = true;
            item.transform.position = position;
            item.AddComponent<T>();
            return item;
        }

        // The physics' trigger message from a part of the player ("player" is its controller's collider).
        protected static void Touch(GameObject item, string part = "player")
        {
            // SendMessage calls OnTriggerEnter on every script of the item with the Collider of
            // the object named part; if no object has that name, Find returns null and this
            // throws.
            item.SendMessage("OnTriggerEnter", GameObject.Find(part).GetComponent<Collider>());
        }

        // The physics' collision message, the contact's normal pointing up (1) or down (-1).
        protected static void Collide(GameObject item, float normalY)
        {
            // The Collision holds a single contact whose normal is (0, normalY, 0), and its
            // collider is the one on the object found by the name player.
            item.SendMessage("OnCollisionEnter", new Collision
            {
                collider = GameObject.Find("player").GetComponent<Collider>(),
                contacts = new[] { new ContactPoint { normal = new Vector3(0, normalY, 0) } }
            });
        }

        protected static string Text(string path)
        {
            // This throws if nothing is at the path or the object has no UILabel, so a missing
            // label fails the test at once.
            return GameObject.Find(path).GetComponent<UILabel>().text;
        }

        // A finger on a HUD button or panel button, through the UI camera.
        protected static void Click(string path)
        {
            // The path is taken from the scene root, and the object found there is handed to the
            // UI camera's Click.
            GameObject.Find("UI Root/Camera").GetComponent<UICamera>().Click(GameObject.Find(path));
        }

        // A level's objects as Host.LevelLoading creates them, for a level the game loads itself.
        protected static void Objects(System.Action more)
        {
            // The order is the same as in the LoadLevel handler, but more is called without a null
            // check, so it must be given.
            Build();
            more();
            Player();
        }
    }
}
