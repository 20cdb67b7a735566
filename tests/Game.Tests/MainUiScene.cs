/*
 * Builds the game objects and components that the main menu's scripts look up, so menu tests can
 * run the "MainUI" level inside the test host. OpenMenu resets a few static flags, hooks
 * Host.LevelLoading so that Build runs when "MainUI" loads, then loads the level and runs the
 * host. Build creates each object by path through Put, Ui, Each and Have, attaches NGUI labels,
 * sprites, tweens and event components, prepares the sound manager and the purchase handler
 * object, and ends by switching the UIManager object off and on. Tests then drive the menu with
 * Click, Text and Shown. The static withRatePanel flag is reset by the constructor and read by
 * Build.
 */
using System;
using System.Linq;
using jalriNor.Excel;
using jalriNor.UI;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // The MainUI scene as far as the menu code looks it up: the panels under "UI Root/Camera/Anchor"
    // with their NGUI widgets and buttons, the model camera, and the scene's managers.
    public abstract class MainUiTest : GameTest
    {
        /// <summary>
        /// Ends with '/' so that panel paths can be appended directly; Build trims it when it needs
        /// the anchor object itself.
        /// </summary>
        protected const string Anchor = "UI Root/Camera/Anchor/";

        /// <summary>
        /// Short aliases for the component types passed in the type lists of Ui, Each and Have
        /// below.
        /// </summary>
        private static readonly Type L = typeof(UILabel), S = typeof(UISprite), T = typeof(UITexture), A = typeof(UIAnchor),
            R = typeof(UIStretch), TS = typeof(TweenScale), TP = typeof(TweenPosition), TA = typeof(TweenAlpha), E = typeof(UIEvent);

        // Loads the menu, with the game's statics as a new run of the game has them, and waits out its loading screen.
        protected static void OpenMenu()
        {
            UIManagerForMain.canShowDaily = false;
            LevelUI.levelPage = -1;
            DoodleGameUIManager.isBack = false;
            // Assigned rather than added, so it replaces any earlier hook; only a level named
            // "MainUI" triggers Build, and other level names are ignored.
            Host.LevelLoading = level => { if (level == "MainUI") Build(); };
            Application.LoadLevel("MainUI");
            Host.Run(4);
        }

        // A tap on a button under the anchor, through the UI camera.
        protected static void Click(string path)
        {
            // Assert.NotNull fails the test at the missing path instead of passing null on to the
            // camera.
            GameObject button = GameObject.Find(Anchor + path);
            Assert.NotNull(button);
            // Goes through the UICamera that Build puts on "UI Root/Camera".
            GameObject.Find("UI Root/Camera").GetComponent<UICamera>().Click(button);
        }

        protected static string Text(string path)
        {
            // Throws if the object is absent or has no UILabel, which makes a test that reads a
            // hidden label fail.
            return GameObject.Find(Anchor + path).GetComponent<UILabel>().text;
        }

        protected static bool Shown(string path)
        {
            // GameObject.Find returns only active objects, so this is false both for a deactivated
            // panel and for a path that was never built.
            return GameObject.Find(Anchor + path) != null;
        }

        /// <summary>
        /// The order matters: the plain objects come first, then the managers, then the components
        /// those managers use, and the UIManager is toggled last so that it sees everything built
        /// before it.
        /// </summary>
        private static void Build()
        {
            // A full path rather than one under the anchor, because Click looks the camera up at
            // "UI Root/Camera".
            Put("UI Root/Camera", typeof(UICamera));
            // Each of the four panels gets the same four title labels, which makes 16 labels in
            // all.
            foreach (string panel in new[] { "upgradepanel", "shoppanel", "mainpanel", "levelpanel" })
                foreach (string label in new[] { "energy_bg/energy_count_txt", "energy_bg/energy_time_txt", "money1_bg/money1_number_txt", "money2_bg/money2_number_txt" })
                    Ui(panel + "/title/" + label, L);
            Ui("upgradepanel/title/money1_bg/money1_icon");
            Ui("upgradepanel/title/money2_bg/money2_icon");
            Ui("mainpanel/title/energy_bg/energy_icon");
            Ui("mainpanel/title/money2_bg/money2_add_button", E);

            Ui("mainpanel/main_upgrade_button", TS, typeof(UIButtonScale));
            Ui("mainpanel/main_upgrade_button/main_upgrade_red");
            Ui("mainpanel/main_playername/playerUI", T);
            Ui("mainpanel/main_playername/main_playername_txt", L);
            Ui("mainpanel/main_playername/main_character_level_bg/main_character_level_txt", L);
            Ui("mainpanel/main_fast_mode/main_timeleft_txt", L);
            Ui("mainpanel/main_fast_mode/main_fast_ready");
            Ui("mainpanel/main_fast_mode/main_fast_lock");
            Ui("mainpanel/main_normal_mode/main_currentprogress_number_txt", L);
            Ui("mainpanel/main_specialoffer_button/main_specialoffer_button_txt", L);
            Ui("mainpanel/main_dailyreward_button", E);
            Ui("mainpanel/main_moregames_button/main_moregames_red");
            Ui("mainpanel/tutorialnormalpanel");
            Ui("mainpanel/tutorialfastpanel");
            Ui("mainpanel/main_setting_icon", E);
            Ui("mainpanel/main_normal_start_button", E);

            Ui("specialofferpanel/specialoffer_success/specialoffer_Value/specialoffer_Only_txt", L);
            foreach (string name in new[] { "music", "sound", "notify_switch" })
                Ui("settingpanel/setting_setting/setting_" + name + "_button", E);
            Ui("settingpanel/setting_setting/setting_music_button/setting_music_close_bg");
            Ui("settingpanel/setting_setting/setting_sound_button/setting_sound_close_bg");
            Ui("settingpanel/setting_setting/setting_notify_switch_button/setting_notify_close_bg");
            Ui("settingpanel/setting_credits");
            Ui("settingpanel/setting_close_button", E);
            Ui("quitpanel/buttons", A);
            Ui("quitpanel/quit_title", A);
            Ui("energypanel/energy_buybtn/buy_energy_button/energy_diamond_count_txt", L);
            Ui("energypanel/buy_energy_txt", L);

            // A prefix shared by the profile tab's labels below.
            string upgrade = "upgradepanel/upgrade_property_bg/upgrade_profile_tag/";
            Ui("upgradepanel/upgrade_character_bg1/playerUI", T);
            Ui("upgradepanel/upgrade_character2/upgrade_character2_button");
            Ui("upgradepanel/upgrade_character3/upgrade_character3_button");
            foreach (string label in new[] { "upgrade_level_txt", "upgrade_hp_txt", "upgrade_attack_txt", "upgrade_story_txt", "upgrade_btn/upgrade_cost_txt" })
                Ui(upgrade + label, L);
            Ui(upgrade + "upgrade_exp_bg/upgrade_exp_progress", R);
            Ui(upgrade + "upgrade_btn/upgrade_button_red");
            // Both '#' marks are replaced, so for i = 3 the path becomes
            // ".../upgrade_skin3/upgrade_buy_skin_3/upgrade_skin_price_txt".
            Each(6, "upgradepanel/upgrade_property_bg/upgrade_skin_tag/upgrade_skin#/upgrade_buy_skin_#/upgrade_skin_price_txt", L);
            Each(6, "upgradepanel/upgrade_property_bg/upgrade_skin_tag/upgrade_skin#/upgrade_skin_tick");

            foreach (string name in new[] { "level_boss_button", "level_boss2_button", "level_boss3_button" })
                Ui("levelpanel/" + name, S);
            Each(5, "levelpanel/level_level#_button", S);
            // Three star icons under each of the five level buttons, 15 icons in all.
            for (int i = 1; i <= 5; i++)
                Each(3, "levelpanel/level_level" + i + "_button/level_star/level_mapstar#_icon", S);
            Each(3, "levelpanel/level_reward/level_star_reward_button#", S, typeof(TweenRotation), typeof(BoxCollider));
            foreach (string name in new[] { "level_main2_bg", "level_button/right_level_button", "level_button/left_level_button", "level_level2_bg", "level_coming_bg", "level_lock/level_unlock" })
                Ui("levelpanel/" + name);
            foreach (string name in new[] { "level_page/level_page_txt", "title/star_icon/star_count_txt", "level_lock/level_unlock/level_lock_lv", "level_lock/level_unlock/level_lock_gem", "level_lock/level_page/level_page_txt", "level_lock/level_complete/level_lock_complete" })
                Ui("levelpanel/" + name, L);
            foreach (string kind in new[] { "gold", "gem" })
            {
                Ui("levelpanel/level_boss_reward/level_" + kind + "_reward/level_reward_" + kind + "_icon");
                Ui("levelpanel/level_boss_reward/level_" + kind + "_reward/level_reward_" + kind + "_count", L);
            }
            Ui("levelpanel/level_boss_reward/level_reward_boss_title", L);
            Ui("levelpanel/level_lock/level_lock_button", S);
            Ui("levelpanel/level_arrow_bg", A);
            Ui("levelpanel/level_reward/level_star_progress", R);
            Ui("levelpanel/level_upgrade_btn", TS, typeof(UIButtonScale));
            Ui("levelpanel/level_upgrade_btn/level_upgrade_red");
            Ui("levelpanel/back_button", E);

            Each(7, "dailypanel/daily_day#/daily_achived_bg");
            Each(7, "dailypanel/daily_day#/daily_gray_bg");
            Each(7, "dailypanel/daily_day#/daily_day#_txt", L);
            Each(7, "dailypanel/daily_day#/daily_day#_count_txt", L);
            Each(2, "dailypanel/daily_day2/daily_day2_item_#");
            Each(2, "dailypanel/daily_day7/daily_day7_item_#");
            Ui("dailypanel/daily_day1/daily_kk_bg", A);
            Ui("dailypanel/daily_close_button", E);

            Ui("shoppanel/title/money2_bg/money2_icon", S);
            foreach (string tag in new[] { "character", "items", "skin" })
            {
                Ui("shoppanel/shop_" + tag + "_scroll");
                Ui("shoppanel/shop_" + tag + "/shop_" + tag + "_buy_button", S, R);
                Ui("shoppanel/shop_" + tag + "/shop_" + tag + "_buy_button_txt", L, A);
            }
            foreach (string tag in new[] { "character", "skin" })
            {
                // The skin tab has six items and the character tab has two.
                int count = tag == "skin" ? 6 : 2;
                // The '#' is left in the template for Each; the "buy_<tag>_#" part is filled in as
                // well, so item 2 of the skin tab gets "shop_item2/buy_skin_2".
                string item = "shoppanel/shop_" + tag + "_scroll/shop_item#/";
                Each(count, item + "shop_goods2_txt", L);
                Each(count, item + tag + "_info_root", TS, typeof(UIWidget), R);
                Each(count, item + "buy_" + tag + "_#/shop_buy_button_txt", L);
                Each(count, item + "buy_" + tag + "_#/shop_item2_price_txt", L);
                Each(count, item + "buy_" + tag + "_#/shop_item2_currency", S);
                Each(count, item + "buy_" + tag + "_#/buy_bg", S);
            }
            Each(4, "shoppanel/shop_items_scroll/shop_item#/buy_item_#/shop_goodbuy_txt", L);
            Each(4, "shoppanel/shop_items_scroll/shop_item#/buy_item_#/shop_goodbuy2_txt", L);
            Each(4, "shoppanel/shop_items_scroll/shop_item#/buy_item_#/shop_goodbuy3", S);
            Each(4, "shoppanel/shop_items_scroll/shop_item#/buy_item_#/buy_bg", S);
            Ui("shoppanel/attack/attack_number_txt", L);
            Ui("shoppanel/heallth/health_number_txt", L);
            Ui("shoppanel/attack_number_action_txt", TP, TA);
            Ui("shoppanel/health_number_action_txt", TP, TA);

            // The trailing space in the second name is part of the object's name, so any lookup
            // must include it, as the tests do for "coin_money1_icon ".
            foreach (string name in new[] { "coin_money1_number_txt", "coin_money2_number_txt " })
                Ui("coinpanel/coin_icon/" + name, L);
            Ui("coinpanel/coin_icon/coin_money1_icon ");
            // Six coin packs, each with a number label and a price label.
            Each(6, "coinpanel/coin_coinbuy_#", E);
            Each(6, "coinpanel/coin_coinbuy_#/coin_coin#_buy_number_txt", L);
            Each(6, "coinpanel/coin_coinbuy_#/coin_coin#_buy_price_txt", L);
            Ui("coinpanel/coin_buy_close", E);
            GemShop();
            Ui("diamondpanel/Diamond_diamond_buy_close", E);

            Ui("loadingpanel", typeof(GameObjectPoolRegister));
            Ui("loadingpanel/loading_progress_bg/loading_progress", R);
            Ui("loadingpanel/loading_progress_bg/mushroom", A);
            Ui("loadingpanel/loading_text", L);
            // The "cion" spelling belongs to the path; tests use the same spelling, twelve coins
            // and twelve gems.
            Each(12, "actionpanel/coins/cion#", S);
            Each(12, "actionpanel/gems/gem#", S);
            Ui("actionpanel/energy_icon");
            Ui("actionpanel/bomb");
            Ui("actionpanel/upgrade_atk_add_txt", L);
            Ui("actionpanel/upgrade_hp_add_txt", L);

            // Three models, player01 to player03, each given an empty hats array.
            for (int i = 1; i <= 3; i++)
                Scripted<PlayerUIController>("ModelCamera/players/player0" + i, p => p.hats = new GameObject[0]);
            Put("ModelCamera/hats");
            Put("ModelCamera/potions");

            Scripted<UIManagerForMain>("UIManager", m => m.IsDestroy = true);
            Add("UIHandler", typeof(UIHandler), typeof(DoodleGameUIManager));
            Scripted<SoundManager>("SoundManager", s => s.IsDestroy = true);

            // the buttons of the main menu, level select, upgrade and shop jobs, the level buttons' looks
            // (which LevelUI copies from buttons 2-4 and the boss buttons), the action panel's flying icons,
            // the models' animations; then the manager, enabled again, looks up the whole scene.
            foreach (string name in new[] { "main_upgrade_button", "main_shop_button" })
                Ui("mainpanel/" + name, E);
            // These objects already exist from the first half of Build, so Put reuses them and
            // only adds the event component.
            foreach (string name in new[] { "level_boss_button", "level_button/right_level_button", "level_button/left_level_button", "level_lock/level_lock_button", "level_boss_reward/level_boss_reward_claim" })
                Ui("levelpanel/" + name, E);
            Each(5, "levelpanel/level_level#_button", E);
            Each(3, "levelpanel/level_reward/level_star_reward_button#", E);
            // Pairs of button name and sprite name, so the array must stay even in length; at i =
            // 0, level_level2_button gets the sprite "passed".
            string[] looks = { "level_level2_button", "passed", "level_level3_button", "unlocked", "level_level4_button", "locked", "level_boss_button", "boss_locked", "level_boss2_button", "boss_unlocked", "level_boss3_button", "boss_passed" };
            for (int i = 0; i < looks.Length; i += 2)
                GameObject.Find(Anchor + "levelpanel/" + looks[i]).GetComponent<UISprite>().spriteName = looks[i + 1];
            // Adds a TweenPosition to the reward icons created earlier; Put adds components on top
            // of whatever an existing object already has.
            foreach (string kind in new[] { "gold", "gem" })
                Ui("levelpanel/level_boss_reward/level_" + kind + "_reward/level_reward_" + kind + "_icon", TP);
            foreach (string name in new[] { "upgrade_character1", "upgrade_character2/upgrade_character2_button", "upgrade_character3/upgrade_character3_button", "upgrade_property_bg/upgrade_profile_tag/upgrade_btn", "upgrade_property_bg/upgrade_profile_button", "upgrade_property_bg/upgrade_skin_button" })
                Ui("upgradepanel/" + name, E);
            Each(6, "upgradepanel/upgrade_property_bg/upgrade_skin_tag/upgrade_skin#/upgrade_buy_skin_#", E);
            foreach (string tag in new[] { "character", "items", "skin" })
                Ui("shoppanel/shop_" + tag + "/shop_" + tag + "_buy_button", E);
            Ui("shoppanel/back_button", E);
            Each(2, "shoppanel/shop_character_scroll/shop_item#/buy_character_#", E);
            Each(2, "shoppanel/shop_character_scroll/shop_item#/shop_character_info_#", E);
            Each(6, "shoppanel/shop_skin_scroll/shop_item#/buy_skin_#", E);
            Each(6, "shoppanel/shop_skin_scroll/shop_item#/shop_skin_info_#", E);
            Each(4, "shoppanel/shop_items_scroll/shop_item#/buy_item_#", E);

            // Have further down adds only what is missing here, so the panel does not get a second
            // UIStretch or UIPanel.
            Ui("actionpanel", R, typeof(UIPanel));
            Ui("actionpanel/energy_icon", TP, TS, typeof(UIActionEnd));
            Each(12, "actionpanel/coins/cion#", TP, typeof(UIActionEnd));
            Each(12, "actionpanel/gems/gem#", TP, typeof(UIActionEnd));
            Ui("actionpanel/upgrade_atk_add_txt", TP, TA);
            Ui("actionpanel/upgrade_hp_add_txt", TP, TA);
            // Every UIActionEnd object here received a TweenPosition in the same call, so
            // GetComponent never returns null; each tween reports "ActionEnd" to its own object
            // when it finishes.
            foreach (UIActionEnd end in GameObject.Find(Anchor + "actionpanel").GetComponentsInChildren<UIActionEnd>())
            {
                end.GetComponent<TweenPosition>().eventReceiver = end.gameObject;
                end.GetComponent<TweenPosition>().callWhenFinished = "ActionEnd";
            }
            // Disables every tweener under the anchor, including those just wired, so that none of
            // them moves anything until a script enables it.
            foreach (UITweener tween in GameObject.Find(Anchor.TrimEnd('/')).GetComponentsInChildren<UITweener>())
                tween.enabled = false;
            // For each model, one empty clip is added for each name in the animations enum, and an
            // Animation component is added first if the model has none.
            foreach (PlayerUIController model in GameObject.Find("ModelCamera/players").GetComponentsInChildren<PlayerUIController>())
                foreach (string clip in Enum.GetNames(typeof(PlayerUIController.animations)))
                    (model.animation ?? model.gameObject.AddComponent<Animation>()).AddClip(new AnimationClip(), clip);
            // Created only once the action panel and its flying icons are complete.
            Scripted<UIActionManger>("UIActionManger", m => m.IsDestroy = true);
            // the daily, money, energy, setting, quit, rate and special offer buttons and icons, the flying
            // coins and gems, the music and the button sound, and "_UnityHandler" holding the game's purchase handler
            Each(7, "dailypanel/daily_day#", E);
            // Have adds the event component only where it is missing, so objects created earlier
            // as parents of labels are reused as they are.
            foreach (string name in new[] { "mainpanel/title/energy_bg/energy_add_button", "mainpanel/title/money1_bg/money1_add_button", "mainpanel/main_moregames_button",
                "mainpanel/main_specialoffer_button", "energypanel/energy_buybtn/buy_energy_button", "energypanel/energy_close", "settingpanel/setting_credits_button",
                "quitpanel/buttons/quit_yes", "quitpanel/buttons/quit_no", "quitpanel/buttons/quit_more_game",
                "specialofferpanel/specialoffer_buynow", "specialofferpanel/specialoffer_back_button" })
                Have(name, E);
            // Built only when a test sets withRatePanel before calling OpenMenu.
            if (withRatePanel)
            {
                Have("ratepanel/rate_yes", E);
                Have("ratepanel/rate_quit", E);
            }
            Each(6, "diamondpanel/Diamond_diamondbuy_#", E);
            Ui("diamondpanel/Diamond_icon/Diamond_money2_icon ");
            Ui("specialofferpanel/specialoffer_success/specialoffer_good/specialoffer_goods2_icon");
            Ui("specialofferpanel/specialoffer_success/specialoffer_good/specialoffer_goods3_icon");
            Have("actionpanel", typeof(UIStretch), typeof(UIPanel));
            // Have finds the TweenPosition and UIActionEnd already added at the top of this
            // section, so it adds nothing; each tween is then disabled and wired to "ActionEnd" on
            // its own object, as in the loop above.
            foreach (string kind in new[] { "coins/cion", "gems/gem" })
                for (int i = 1; i <= 12; i++)
                {
                    Have("actionpanel/" + kind + i, TP, typeof(UIActionEnd));
                    TweenPosition tween = GameObject.Find(Anchor + "actionpanel/" + kind + i).GetComponent<TweenPosition>();
                    tween.enabled = false;
                    tween.eventReceiver = tween.gameObject;
                    tween.callWhenFinished = "ActionEnd";
                }
            // The background music gets its own AudioSource with an empty clip, and the button
            // sound is registered under the name "Button".
            SoundManager sound = GameObject.Find("SoundManager").GetComponent<SoundManager>();
            sound.bgmSound = sound.gameObject.AddComponent<AudioSource>();
            sound.bgmSound.clip = new AudioClip();
            sound.sound_List.Add(new SoundManager.SoundGroup { soundName = "Button", audioClip = new AudioClip() });
            // The object that the tests reach through UnityHandler.Instance and through
            // SendMessage on "_UnityHandler".
            Add("_UnityHandler", typeof(UnityHandler), typeof(GameUnityHandler));
            // Deactivating and reactivating the object runs OnDisable and OnEnable on its scripts;
            // anything added after these lines would be missing when the scripts look the scene
            // up.
            GameObject manager = GameObject.Find("UIManager");
            manager.SetActive(false);
            manager.SetActive(true);
        }

        /// <summary>
        /// Places the path under the anchor.
        /// </summary>
        private static void Ui(string path, params Type[] types)
        {
            Put(Anchor + path, types);
        }

        // Objects 1..count of a path whose '#' stands for the number.
        private static void Each(int count, string path, params Type[] types)
        {
            // Counts from 1 and replaces every '#'; a count of 0 creates nothing.
            for (int i = 1; i <= count; i++)
                Ui(path.Replace("#", i.ToString()), types);
        }

        private static void Put(string path, params Type[] types)
        {
            // Find sees only active objects; when nothing is found, a new object is made for the
            // path, and every listed type is then added unconditionally, unlike in Have.
            GameObject go = GameObject.Find(path) ?? Add(path);
            foreach (Type t in types)
                go.AddComponent(t);
        }

        // The gem shop's labels that DiamondUI.inDiamond fills, in the menu and in a level.
        internal static void GemShop()
        {
            // As in the coin panel, the trailing space belongs to the name; a test reads
            // "Diamond_money2_number_txt " with that space.
            foreach (string name in new[] { "Diamond_money1_number_txt", "Diamond_money2_number_txt " })
                Ui("diamondpanel/Diamond_icon/" + name, L);
            Each(6, "diamondpanel/Diamond_diamondbuy_#/Diamond_coin#_buy_number_txt", L);
            Each(6, "diamondpanel/Diamond_diamondbuy_#/Diamond_diamond#_price_button_txt", L);
        }

        // The menu's objects, for a test that comes to the menu from another scene.
        internal static void BuildMenu()
        {
            Build();
        }

        // The rate screen asks a new player on the first visit, over the daily reward; only a test that sets this builds it.
        protected static bool withRatePanel;

        /// <summary>
        /// xUnit creates a new instance for each test, so this resets the static flag before each
        /// one; a test that wants the rate panel sets it after construction and before OpenMenu.
        /// </summary>
        protected MainUiTest()
        {
            withRatePanel = false;
        }

        // Adds to an object under the anchor only the components it lacks.
        private static void Have(string path, params Type[] types)
        {
            // Like Put, but it checks each type first, so calling it on an object that is already
            // equipped leaves the object unchanged.
            GameObject go = GameObject.Find(Anchor + path) ?? Add(Anchor + path);
            foreach (Type t in types)
                if (go.GetComponent(t) == null)
                    go.AddComponent(t);
        }
    }
}
