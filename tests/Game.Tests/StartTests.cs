/*
 * Runs the Loading scene under a test host and checks which level it asks for next, for a new
 * player and for one past the tutorial, along with the progress bar and loading text.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class StartTests : GameTest
    {
        private readonly List<int> shown = new List<int>();
        private string requested;
        private UILabel text;

        // The first scene, "Loading", as the example builds it; the test stops at the level it asks for.
        private void RunLoading()
        {
            // The hook builds the loading panel's bar, mushroom and text and the LoadingManger
            // when Loading is loaded; the loop steps until a level load starts, at most 300
            // frames.
            LoadingManger.levelName = null;
            UIStretch bar = null;
            Host.LevelLoading = level =>
            {
                bar = Add("UI Root/Camera/Anchor/loadingpanel/loading_progress_bg/loading_progress", typeof(UIStretch)).GetComponent<UIStretch>();
                Add("UI Root/Camera/Anchor/loadingpanel/loading_progress_bg/mushroom", typeof(UIAnchor));
                text = Add("UI Root/Camera/Anchor/loadingpanel/loading_text", typeof(UILabel)).GetComponent<UILabel>();
                Add("LoadingManger", typeof(LoadingManger));
            };
            Application.LoadLevel("Loading");
            Host.Step();
            for (int frame = 0; !Application.isLoadingLevel && frame < 300; frame++)
            {
                Host.Step();
                // Each frame's bar width is divided by 0.465, times 100 and rounded, so a width of
                // 0.4092 is recorded as 88.
                shown.Add(Mathf.RoundToInt(bar.relativeSize.x / 0.465f * 100));
            }
            requested = Host.RequestedLevel;
        }

        [Fact]
        public void NewPlayerIsSentToTheTutorial()
        {
            RunLoading();
            Assert.Equal("Tutorial1", requested);
            Assert.True(System.IO.File.Exists(System.IO.Path.Combine(dataPath, "mario.db")));
            Assert.True(shown[shown.Count - 1] >= 88);
            for (int i = 1; i < shown.Count; i++)
                Assert.True(shown[i] >= shown[i - 1]);
        }

        [Fact]
        public void PlayerPastTheTutorialIsSentToTheMainMenu()
        {
            GameAttribute.instance.setInt(GameAttribute.DataType.tutorial, 2);
            // The host is reset after storing tutorial 2 so the loading run starts afresh with
            // that value.
            Host.Reset();
            RunLoading();
            Assert.Equal("MainUI", requested);
            Assert.Contains(new[] { "mariText", "jokerText", "trumpText" }, id => Model.Instance.getPlayerText(id) == text.text);
        }
    }
}
