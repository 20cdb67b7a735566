/*
 * Builds the level scene the gameplay tests drive and gives them input and state helpers. Play
 * loads a level and, inside the load callback, creates the panel objects and then runs the
 * caller's extra setup. After loading it registers a bullet prefab on Controller.instance and sets
 * the joystick background's height. Tap and Push press and release through the scene's UICamera,
 * while Clip and Shown read the player's animation and which objects are active.
 */
using System;
using jalriNor.UI;
using UnityEngine;

namespace Game.Tests
{
    // The rest of a normal level's scene that its jobs reach: the pause (with the debug jump panel),
    // fail, success and potion shop panels' buttons, the action panel's flying icons and their manager,
    // and the bullet the player's prefab shoots; with the touches a test plays on them.
    public abstract class LevelPlayScene : LevelScene
    {
        /// <summary>
        /// Component types added to the button paths and the label paths below.
        /// </summary>
        private static readonly Type E = typeof(UIEvent), L = typeof(UILabel);

        protected static void Play(string level = "level3", Action more = null)
        {
            // The extra setup runs after Panels, inside the load callback, so props it adds exist
            // together with the level.
            LoadLevel(level, () =>
            {
                Panels();
                if (more != null)
                    more();
            });
            // The bullet is a trigger sphere with PlayerBullet, registered both as the
            // "prefab/playerBullet" resource and as the controller's bullet.
            GameObject bullet = new GameObject("bullet", typeof(SphereCollider), typeof(PlayerBullet));
            bullet.GetComponent<SphereCollider>().isTrigger = true;
            Host.AddResource("prefab/playerBullet", bullet);
            Controller.instance.bullet = bullet;
            GameObject.Find(Hud + "/JoyStick/background").GetComponent<UISprite>().height = 120;
        }

        private static void Panels()
        {
            Add(Hud + "/game（normal)_purse_button", E);
            foreach (string name in new[] { "pause_continue_button", "pause_restart_button", "pause_quit_button", "default4", "up_gravity_add10", "down_gravity_minus", "jump_add" })
                Add(Anchor + "/pausepanel/" + name, E);
            foreach (string value in new[] { "up_gravity/up_gravity_value", "down_gravity/down_gravity_value", "jump/jump_value" })
                Add(Anchor + "/pausepanel/jumpValuepanel/" + value, L);
            Add(Anchor + "/failpanel/fail_normal_restart_button", E);
            Add(Anchor + "/successpanel/success_next_button", E);

            Add(Anchor + "/HPpanel", typeof(GameObjectPoolRegister));
            Add(Anchor + "/HPpanel/HP_hp_icon");
            Add(Anchor + "/HPpanel/HP_attack _icon");
            Add(Anchor + "/HPpanel/HP_main/HP_buy_energy_txt", L);
            Add(Anchor + "/HPpanel/HP_buybtn/HP_energy_diamond_count_txt", L);
            Add(Anchor + "/HPpanel/HP_buybtn/HP_buy_energy_button", E);
            // HPpanel's children are added first, so this call hides the whole panel until a
            // purchase opens it.
            GameObject.Find(Anchor + "/HPpanel").SetActiveRecursively(false);

            Add(Anchor + "/actionpanel", typeof(UIStretch), typeof(UIPanel));
            foreach (string icon in new[] { "star_icon", "attack_icon", "health_icon", "attack_icon_2d", "health_icon_2d" })
            {
                GameObject go = Add(Anchor + "/actionpanel/" + icon, typeof(TweenScale), typeof(UIActionEnd));
                TweenPosition move = go.AddComponent<TweenPosition>();
                // When the move tween finishes, it sends ActionEnd to the icon itself.
                move.eventReceiver = go;
                move.callWhenFinished = "ActionEnd";
                // Every tweener starts disabled, so no icon moves until something enables it.
                foreach (UITweener tween in go.GetComponents<UITweener>())
                    tween.enabled = false;
            }
            for (int i = 1; i <= 12; i++)
            {
                Add(Anchor + "/actionpanel/coins/cion" + i, typeof(UISprite));
                Add(Anchor + "/actionpanel/gems/gem" + i, typeof(UISprite));
            }
            Scripted<UIActionManger>("UIActionManger", m => m.IsDestroy = true);
        }

        protected static UICamera Ui
        {
            get { return GameObject.Find("UI Root/Camera").GetComponent<UICamera>(); }
        }

        // A finger held one frame on a HUD button.
        protected static void Tap(string button)
        {
            // Touch id 1 is held for exactly one frame before release.
            Ui.Press(GameObject.Find(Hud + "/" + button), Vector2.zero, 1);
            Host.Step();
            Ui.Release(1);
        }

        // A finger held on the joystick and pushed by (x, y) pixels for the given time.
        protected static void Push(float x, float y, float seconds)
        {
            // The drag takes an absolute point, so the offset is added to the press point (640,
            // 360).
            Ui.Press(GameObject.Find(Hud + "/JoyStick"), new Vector2(640, 360));
            Ui.Drag(new Vector2(640 + x, 360 + y));
            Host.Run(seconds);
            Ui.Release();
        }

        protected static string Clip()
        {
            // Returns the first enabled state's name, or null if no clip is playing.
            foreach (AnimationState state in GameObject.Find("player").GetComponent<Animation>())
                if (state.enabled)
                    return state.name;
            return null;
        }

        protected static bool Shown(string path)
        {
            // GameObject.Find returns only active objects, so a hidden panel counts as not shown.
            return GameObject.Find(path) != null;
        }
    }
}
