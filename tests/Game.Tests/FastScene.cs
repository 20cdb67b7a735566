/*
 * Builds the scenes of fast mode for tests, starting from the game's menu. StartRun opens the
 * menu, then replaces Host.LevelLoading with a handler that fills each later scene: "Loading" gets
 * the loading panel and LoadingManger, names starting with "Fast" get Fast's HUD, pause, save me,
 * gem shop and result objects, and any other name goes back to the menu's own handler with the
 * fast button added again. The nested Menu class reaches MainUiTest's protected statics for
 * opening the menu and clicking. TapFast closes the daily panel if it is up, taps the fast button
 * and waits for the run to load.
 */
using System;
using jalriNor.UI;
using UnityEngine;

namespace Game.Tests
{
    // The fast levels ("Fast1".."Fast8") as the game reaches them from the menu through "Loading": a level's
    // objects with the fast HUD and panels, FastAttribute kept across the run (as the scene sets it) and UIMangerForFast.
    public abstract class FastScene : LevelScene
    {
        /// <summary>
        /// The panel names contain a full-width opening parenthesis; these paths must match them
        /// character for character or GameObject.Find returns null.
        /// </summary>
        protected const string FastHud = Anchor + "/game（fast)panel";
        protected const string FastTitle = FastHud + "/game（fast)_title";
        protected const string Saveme = Anchor + "/savemepanel";
        protected const string Result = Anchor + "/fast resultpanel";
        /// <summary>
        /// Reward and Rank end in a bare prefix; callers append a row number (1 to 8 for rewards, 1
        /// to 3 for ranks) and then the child's name.
        /// </summary>
        protected const string Reward = Result + "/fast result_fast_score_reward/Scroll View/fast result_complete_icon";
        protected const string Rank = Result + "/fast result_fast_rank/fast_rank_";

        private static readonly Type L = typeof(UILabel), S = typeof(UISprite), E = typeof(UIEvent);

        // The menu fixture's scene and taps.
        private abstract class Menu : MainUiTest
        {
            /// <summary>
            /// Menu derives from MainUiTest only to call its protected static methods; these public
            /// wrappers let FastScene use them.
            /// </summary>
            public static void Open()
            {
                OpenMenu();
            }

            public static void Tap(string path)
            {
                Click(path);
            }
        }

        // Opens the menu (past the tutorial), from then on gives every level the game asks for its objects, and
        // starts a run from the menu's fast button.
        protected static void StartRun()
        {
            // The tutorial value is set before the menu opens, so the menu finds it already in
            // place when it starts.
            GameAttribute.instance.setInt(GameAttribute.DataType.tutorial, 6);
            Menu.Open();
            FastButton();
            // The handler installed by Menu.Open is kept before it is replaced, so returning to
            // the menu still builds the menu's objects; only the fast button is added on top,
            // because each load builds a new scene.
            Action<string> menu = Host.LevelLoading;
            Host.LevelLoading = name =>
            {
                if (name == "Loading")
                    Loading();
                else if (name.StartsWith("Fast"))
                    Objects(Fast);
                else
                {
                    menu(name);
                    FastButton();
                }
            };
            TapFast();
        }

        // In the menu: taps the fast button and waits for the run's first level to be played.
        protected static void TapFast()
        {
            // The daily panel is closed first when it is present, since it is up in front of the
            // menu.
            if (GameObject.Find(Anchor + "/dailypanel") != null)
                Menu.Tap("dailypanel/daily_close_button");
            Menu.Tap("mainpanel/main_fast_mode/main_fast_start_button");
            // Several host steps let the load pass through "Loading" into the first fast level
            // before the caller asserts on it.
            Host.Run(5);
        }

        private static void FastButton()
        {
            Add(Anchor + "/mainpanel/main_fast_mode/main_fast_start_button", E);
        }

        private static void Loading()
        {
            // The loading panel's pieces are created before LoadingManger, so they already exist
            // when its component is added to an active object.
            Add(Anchor + "/loadingpanel/loading_progress_bg/loading_progress", typeof(UIStretch));
            Add(Anchor + "/loadingpanel/loading_progress_bg/mushroom", typeof(UIAnchor));
            Add(Anchor + "/loadingpanel/loading_text", L);
            Add("LoadingManger", typeof(LoadingManger));
        }

        private static void Fast()
        {
            // Scripted sets both flags while the object is inactive, so FastAttribute has them
            // before it first starts.
            Scripted<FastAttribute>("FastAttribute", f => f.IsDontDestroy = f.IsDestroyGameObject = true);
            Add(FastTitle + "/game（fast)_game_money_number_txt", L);
            Add(FastTitle + "/game_fast_count_txt", L);
            for (int i = 1; i <= 3; i++)
                Add(FastTitle + "/game（fast)_character" + i + "_head_bg");
            Add(FastHud + "/game_fast_tutorial/fast_tutorial_bg", E);
            Add(FastHud + "/game（fast)_purse_button", E);
            JoyStick joystick = Add(FastHud + "/JoyStick", typeof(UIWidget), typeof(JoyStick)).GetComponent<JoyStick>();
            joystick.joyBackground = Add(FastHud + "/JoyStick/background", S).transform;
            joystick.joyMoveImage = Add(FastHud + "/JoyStick/move", S).transform;
            Add(FastHud + "/Jump", typeof(Button));

            Add(Anchor + "/pausepanel/pause_pause/pause_level_txt", L);
            Add(Anchor + "/pausepanel/pause_continue_button", E);
            Add(Anchor + "/pausepanel/fast_pause_quit_button", E);
            Add(Anchor + "/pausepanel/jumpValuepanel");
            Add(Saveme + "/saveme_title/timer_progress", S);
            Add(Saveme + "/saveme_title/gem_bg/gem_count_txt", L);
            Add(Saveme + "/saveme_button", E);
            Add(Saveme + "/saveme_button/gem_cost_txt", L);
            // The gem shop's objects are added because a refused save me opens the gem shop inside
            // the fast level.
            MainUiTest.GemShop();
            // One reward row for each of the eight fast levels; each money icon starts as "gold"
            // in row 1 and "gem" in the others, so the icons the result shows are the ones the
            // game sets.
            for (int i = 1; i <= 8; i++)
            {
                Add(Reward + i + "/fast result_level1_txt", L);
                Add(Reward + i + "/fast result_complete_icon", S);
                Add(Reward + i + "/fast result_fast_reward_count1_txt", L);
                Add(Reward + i + "/fast result_money2_icon", S).GetComponent<UISprite>().spriteName = i == 1 ? "gold" : "gem";
            }
            // Three ranking rows, each with a name and a count.
            for (int i = 1; i <= 3; i++)
            {
                Add(Rank + i + "/fast result_character_bg", typeof(UIAnchor));
                Add(Rank + i + "/fast result_fast_rank_name_txt", L);
                Add(Rank + i + "/fast result_fast_rank_count_txt", L);
            }
            Add(Result + "/fast result_restart_btn", E);
            Add(Result + "/fast result_main_back_btn", E);
            // UIMangerForFast is added last, after every panel it may look for, with IsDestroy set
            // before it starts.
            Scripted<UIMangerForFast>("UIMangerForFast", m => m.IsDestroy = true);
        }
    }
}
