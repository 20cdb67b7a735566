using System;
using Evtador.Game.Level.Level3;
using jalriNor.UI;
using UnityEngine;
using BehaviorType = Evtador.behaviorType;

namespace Game.Tests
{
    // A level's monsters and the boss levels' objects, added to a normal level's scene through LoadLevel's `more`.
    public abstract class BossScene : LevelScene
    {
        /// <summary>
        /// Path from a monster's root down to its right-hand bone; Boss3 adds a BoxCollider at the
        /// end of it.
        /// </summary>
        private const string Hand = "/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Neck/Bip001 R Clavicle/Bip001 R UpperArm/Bip001 R Forearm/Bip001 R Hand/Bone006";
        protected const string Bar = Anchor + "/HpBar/HP";

        // What monsters look up in any level: the HP bar HPManager hands out, the main camera, the fail panel's restart.
        protected static void Monsters()
        {
            // Camera.main finds cameras only by the MainCamera tag, so the scene's camera must
            // carry it.
            GameObject.Find("Main Camera").tag = "MainCamera";
            Add(Bar + "/hp", typeof(UISprite));
            Add(Bar + "/bg", typeof(UISprite));
            // Added only when absent, so a scene that already holds the button does not get a
            // second one.
            if (GameObject.Find(Anchor + "/failpanel/fail_normal_restart_button") == null)
                Add(Anchor + "/failpanel/fail_normal_restart_button", typeof(UIEvent));
        }

        // A monster as its prefab holds it, set up before it comes alive; the boss levels' small bosses stay hidden.
        protected static T Monster<T>(string path, Vector3 position, Action<T> setup = null) where T : Monster
        {
            GameObject go = Add(path);
            // Kept inactive until setup has run, so the monster comes alive with its behaviorType
            // already set.
            go.SetActive(false);
            go.transform.position = position;
            go.layer = 9;
            // Any scene whose name starts with "Boss" tags its monsters "boss"; every other scene
            // tags them "monster".
            go.tag = Application.loadedLevelName.StartsWith("Boss") ? "boss" : "monster";
            go.AddComponent<BoxCollider>().isTrigger = true;
            Animation animation = go.AddComponent<Animation>();
            animation.wrapMode = WrapMode.Loop;
            foreach (string clip in new[] { "idle", "run", "attack", "attack2", "weak", "roll", "dead" })
                animation.AddClip(new AnimationClip { name = clip }, clip);
            go.AddComponent<MonsterAnimationManger>();
            go.AddComponent<HpScript>();
            T monster = go.AddComponent<T>();
            if (setup != null)
                setup(monster);
            // Only the split pieces, Boss4_1 and Boss4_2, stay inactive; every other monster is
            // activated here.
            go.SetActive(monster.behaviorType != BehaviorType.Boss4_1 && monster.behaviorType != BehaviorType.Boss4_2);
            return monster;
        }

        // "Boss3": its settings with the platform's centre, the boss with its weapon bone, the shock wave and warning effects.
        protected static void Boss3()
        {
            Monsters();
            // Substring(3) drops the "fx/" prefix, so the objects are named "chongjibo_1" and
            // "warning".
            foreach (string fx in new[] { "fx/chongjibo_1", "fx/warning" })
                Host.AddResource(fx, new GameObject(fx.Substring(3), typeof(ParticleSystem)));
            Scripted<BossLevel3>("BossLevel3", l => l.giftPoint = Add("BossLevel3/giftPoint"));
            Monster<Boss3Monster>("Mon_kela_02", new Vector3(0, 0, 10));
            Add("Mon_kela_02" + Hand, typeof(BoxCollider));
        }

        // "Boss4": the big boss and, hidden, the two it splits into and the four those split into.
        protected static void Boss4()
        {
            Scripted<BossLevel4>("Bosslevel4", l =>
            {
                l.giftPoint = Add("Bosslevel4/giftPoint");
                l.boss4_1 = new GameObject[2];
                l.boss4_2 = new GameObject[4];
                for (int i = 0; i < 2; i++)
                    l.boss4_1[i] = Monster<Boss4Monster>("boss4_1_" + i, Vector3.zero, m => m.behaviorType = BehaviorType.Boss4_1).gameObject;
                for (int i = 0; i < 4; i++)
                    l.boss4_2[i] = Monster<Boss4Monster>("boss4_2_" + i, Vector3.zero, m => m.behaviorType = BehaviorType.Boss4_2).gameObject;
            });
            Monsters();
            Monster<Boss4Monster>("boss4", new Vector3(0, 0, 10), m => m.behaviorType = BehaviorType.Boss4);
        }
    }
}
