/*
 * Builds the Tutorial1 scene on top of a normal level's scene. Build, passed to LoadLevel, adds
 * the six step panels and their clickable parts, a TutorialManger object, an action panel with
 * tweened icons and twelve coin and gem sprites, and a trigger sea below the track. Put reuses
 * objects that already exist and adds only the components they lack. Step reports which step panel
 * is showing.
 */
using System;
using jalriNor.UI;
using UnityEngine;

namespace Game.Tests
{
    // "Tutorial1": a normal level's scene with the tutorial's step panels, its TutorialManger, the action panel
    // whose flying potion the tutorial gives away, and its sea.
    public abstract class TutorialScene : LevelScene
    {
        protected const string Steps = Anchor + "/tutorialpanel";
        protected const string Actions = Anchor + "/actionpanel";

        protected static void LoadTutorial()
        {
            LoadLevel("Tutorial1", Build);
        }

        private static void Build()
        {
            // Makes the panels tutorial_step0 through tutorial_step5, six in all.
            for (int i = 0; i <= 5; i++)
                Put(Steps + "/tutorial_step" + i);
            Put(Steps + "/tutorial_bg_gray", typeof(UIEvent));
            Put(Steps + "/tutorial_step0/tutorial_tip_gray", typeof(UIEvent));
            Put(Steps + "/tutorial_step4/tutorial_attacks_potion_button", typeof(UIEvent));
            Put(Steps + "/tutorial_step5/tutorial_attack", typeof(UIEvent));
            Put("TutorialManger", typeof(TutorialManger));

            Put(Actions, typeof(UIStretch), typeof(UIPanel));
            foreach (string icon in new[] { "star_icon", "attack_icon", "health_icon", "attack_icon_2d", "health_icon_2d" })
            {
                GameObject go = Put(Actions + "/" + icon, typeof(TweenPosition), typeof(TweenScale), typeof(UIActionEnd));
                go.GetComponent<TweenPosition>().eventReceiver = go;
                // When each icon's position tween finishes, it sends ActionEnd to the icon's own
                // object, where UIActionEnd sits.
                go.GetComponent<TweenPosition>().callWhenFinished = "ActionEnd";
            }
            for (int i = 1; i <= 12; i++)
            {
                Put(Actions + "/coins/cion" + i, typeof(UISprite), typeof(TweenPosition), typeof(UIActionEnd));
                Put(Actions + "/gems/gem" + i, typeof(UISprite), typeof(TweenPosition), typeof(UIActionEnd));
            }
            Scripted<UIActionManger>("UIActionManger", m => m.IsDestroy = true);

            GameObject sea = Put("items/sea", typeof(BoxCollider), typeof(SeaScriptForTutorial));
            sea.GetComponent<BoxCollider>().isTrigger = true;
            // The sea is a trigger at (0, -5, 20); the sea test moves the player to this exact
            // point.
            sea.transform.position = new Vector3(0, -5, 20);
        }

        // Objects another fixture may already hold are found rather than made twice.
        private static GameObject Put(string path, params Type[] types)
        {
            GameObject go = GameObject.Find(path) ?? Add(path);
            foreach (Type t in types)
                if (go.GetComponent(t) == null)
                    go.AddComponent(t);
            return go;
        }

        // The step panel on show, or -1.
        protected static int Step()
        {
            // GameObject.Find returns only active objects, so a hidden panel counts as absent; if
            // several panels are active, the lowest index wins.
            for (int i = 0; i <= 5; i++)
                if (GameObject.Find(Steps + "/tutorial_step" + i) != null)
                    return i;
            return -1;
        }
    }
}
