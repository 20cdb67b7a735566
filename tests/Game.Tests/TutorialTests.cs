/*
 * Tests the tutorial scene in three ways: tapping through the step panels while checking the pause
 * and the jump button, falling into the sea and being put back with full health, and finishing the
 * tutorial to reach the main menu with the normal-mode hint and first-level progress. Each test
 * starts with LoadTutorial. DoubleJump presses the HUD jump button twice through the UI camera.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using Data = GameAttribute.DataType;

namespace Game.Tests
{
    public class TutorialTests : TutorialScene
    {
        // Jump, and jump again in the air.
        private static void DoubleJump()
        {
            UICamera ui = GameObject.Find("UI Root/Camera").GetComponent<UICamera>();
            for (int i = 0; i < 2; i++)
            {
                // Press, one step, then release; the 0.2 seconds that follow let the second press
                // land while the player is in the air.
                ui.Press(GameObject.Find(Hud + "/Jump"), Vector2.zero);
                Host.Step();
                ui.Release();
                Host.Run(0.2f);
            }
        }

        [Fact]
        public void TutorialStepsFollowTheirTapsAndHoldThePlayWhileShown()
        {
            LoadTutorial();
            LevelAttribute level = LevelAttribute.Instance;
            // Step() is recorded after each action. The tip click gives 1, the three background
            // clicks give 2, 3 and then -1, the double jump gives 4, the potion button gives 5,
            // and the attack click gives -1.
            List<int> shown = new List<int> { Step() };
            Assert.True(level.isPaused);
            Assert.Null(GameObject.Find(Hud + "/Jump"));
            // While a step is shown the play is paused, the jump button is absent, and the gray
            // background is not yet active.
            Assert.Null(GameObject.Find(Steps + "/tutorial_bg_gray"));

            Click(Steps + "/tutorial_step0/tutorial_tip_gray");
            shown.Add(Step());
            for (int i = 0; i < 3; i++)
            {
                Click(Steps + "/tutorial_bg_gray");
                shown.Add(Step());
            }
            Assert.False(level.isPaused);
            Assert.NotNull(GameObject.Find(Hud + "/Jump"));

            // the second jump brings the potion step; the tutorial's potion costs nothing
            DoubleJump();
            shown.Add(Step());
            Assert.True(level.isPaused);
            // After 1.5 seconds the attack count label must read "5" while the stored atkPotion
            // stays at 0, which shows the tutorial's potion cost nothing.
            Click(Hud + "/game（normal)_item2_button");
            shown.Add(Step());
            Host.Run(1.5f);
            Assert.Equal("5", Text(Title + "/game（normal)_attack_bg/game（normal)_attack_count_txt"));
            Assert.Equal(0, GameAttribute.instance.getInt(Data.atkPotion));

            Click(Steps + "/tutorial_step5/tutorial_attack");
            shown.Add(Step());
            Assert.Equal(new[] { 0, 1, 2, 3, -1, 4, 5, -1 }, shown);
            Assert.False(level.isPaused);
            Assert.NotNull(GameObject.Find(Hud + "/Jump"));

            Host.Run(1);
            DoubleJump();
            // Once the steps are done, another double jump brings no step back.
            Assert.Equal(-1, Step());
        }

        [Fact]
        public void FallingInTheTutorialSeaPutsThePlayerBackWithFullHealth()
        {
            LoadTutorial();
            LevelAttribute level = LevelAttribute.Instance;
            // Health is lowered to 1; the label shows current health over maxHp.
            level.subtractHealth(level.maxHp - 1);
            Host.Run(1);
            Assert.Equal("1/" + level.maxHp, Text(Health));

            GameObject player = GameObject.Find("player");
            player.transform.position = new Vector3(0, -5, 20);
            // The overlap event is sent by hand with the player's CharacterController, after the
            // player is moved into the sea.
            GameObject.Find("items/sea").SendMessage("OnTriggerEnter", player.GetComponent<CharacterController>());
            Host.Run(1);
            // The player must be back at the start point with full health, still playing, and with
            // no fail panel.
            Assert.Equal(GameObject.Find("LevelController/startPoint").transform.position, player.transform.position);
            Assert.Equal(level.maxHp + "/" + level.maxHp, Text(Health));
            Assert.True(level.isPlaying);
            Assert.Null(GameObject.Find(Anchor + "/failpanel"));
        }

        [Fact]
        public void FinishingTheTutorialLeadsToTheMainMenuWithTheNormalModeHint()
        {
            LoadTutorial();
            UIManagerForMain.canShowDaily = false;
            LevelUI.levelPage = -1;
            // When MainUI loads, the menu is built by MainUiTest.BuildMenu; for any other level
            // the hook adds the loading panel's objects and a LoadingManger.
            Host.LevelLoading = name =>
            {
                if (name == "MainUI")
                {
                    MainUiTest.BuildMenu();
                    return;
                }
                Add(Anchor + "/loadingpanel/loading_progress_bg/loading_progress", typeof(UIStretch));
                Add(Anchor + "/loadingpanel/loading_progress_bg/mushroom", typeof(UIAnchor));
                Add(Anchor + "/loadingpanel/loading_text", typeof(UILabel));
                Add("LoadingManger", typeof(LoadingManger));
            };
            Touch(Item<LevelEndScript>("end"));
            // Touching the end item and running 8 seconds covers the loading stage and the arrival
            // at MainUI.
            Host.Run(8);

            Assert.Equal("MainUI", Application.loadedLevelName);
            // Finishing the tutorial must leave the stored tutorial value at 2.
            Assert.Equal(2, GameAttribute.instance.getInt(Data.tutorial));
            Assert.NotNull(GameObject.Find(Anchor + "/mainpanel/tutorialnormalpanel"));
            Assert.Null(GameObject.Find(Anchor + "/mainpanel/tutorialfastpanel"));
            Assert.Null(GameObject.Find(Anchor + "/levelpanel"));
            Assert.NotNull(GameObject.Find(Anchor + "/mainpanel/main_fast_mode/main_fast_lock"));
            // the tutorial stands for the first level
            Assert.Equal("1-2", GameObject.Find(Anchor + "/mainpanel/main_normal_mode/main_currentprogress_number_txt").GetComponent<UILabel>().text);
        }
    }
}
