/*
 * Plays fast mode end to end on FastScene's scenes. The tests cover a run of all eight levels with
 * pausing, coin pickup and the result screen's rewards and ranking; a block broken from below
 * paying out coins; save me charging more each time until it is refused; a death with no save me
 * ending the run, and the lock that limits rewards for four hours; and the level at which the
 * first runs start. Win touches a level's end and Die touches a spike. Both let the host run
 * afterwards, so each assert sees the game after it has reacted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using jalriNor.Excel;
using jalriNor.Unity;
using UnityEngine;
using Xunit;
using Data = GameAttribute.DataType;

namespace Game.Tests
{
    public class FastTests : FastScene
    {
        private const string Coins = FastTitle + "/game（fast)_game_money_number_txt";
        private const string Tutorial = FastHud + "/game_fast_tutorial";

        /// <summary>
        /// Run reads the FastAttribute that Fast creates and keeps across the run's levels; its
        /// isPlaying and isPaused show the run's state.
        /// </summary>
        private static FastAttribute Run
        {
            get { return SingletonScript<FastAttribute>.Instance; }
        }

        // The level's end is reached; the next level is played or the result is up.
        private static void Win()
        {
            // The host runs long enough for the next level, or the result screen after the last
            // one, to load before the caller checks it.
            Touch(Item<LevelEndScript>("end"));
            Host.Run(5);
        }

        private static void Die()
        {
            // One step passes before the touch so the new spike has started, and one after it so
            // the death has been handled.
            GameObject spike = Item<SpikeSpikeScript>("spike");
            Host.Step();
            Touch(spike);
            Host.Step();
        }

        private static float Alpha(string path)
        {
            return GameObject.Find(path).GetComponent<UISprite>().alpha;
        }

        private static string[] Ranking()
        {
            // The three rows are flattened into name and count pairs: names at indexes 0, 2 and 4,
            // counts at 1, 3 and 5.
            return Enumerable.Range(1, 3).SelectMany(i => new[] { Text(Rank + i + "/fast result_fast_rank_name_txt"), Text(Rank + i + "/fast result_fast_rank_count_txt") }).ToArray();
        }

        [Fact]
        public void RunPlaysTheEightLevelsOnceEachToTheResultAndKeepsItsRewards()
        {
            // The hat is chosen before the run starts so its multiplier applies to what the run
            // pays.
            Profile.setInt(Data.currentHat, 2);
            StartRun();
            Click(Tutorial + "/fast_tutorial_bg");
            List<string> played = new List<string>();
            // One coin is picked in each level, so the coin counter reads k after level k, while
            // the title and the pause panel both show "Fast k".
            for (int k = 1; k <= 8; k++)
            {
                played.Add(Application.loadedLevelName);
                Assert.Equal("Fast " + k, Text(FastTitle + "/game_fast_count_txt"));
                Click(FastHud + "/game（fast)_purse_button");
                Assert.Equal("Fast " + k, Text(Anchor + "/pausepanel/pause_pause/pause_level_txt"));
                Click(Anchor + "/pausepanel/pause_continue_button");
                GameObject coin = Item<CoinScript>("coin");
                Host.Step();
                Touch(coin);
                Host.Step();
                Assert.Equal(k.ToString(), Text(Coins));
                Win();
            }
            // Sorting allows the levels to come in any order but needs each of Fast1 to Fast8
            // exactly once.
            Assert.Equal(Enumerable.Range(1, 8).Select(i => "Fast" + i), played.OrderBy(n => n));

            Assert.IsType<FastResultState>(DoodleGameUIManager.Instance.CurrentState);
            Assert.All(Enumerable.Range(1, 8), i => Assert.Equal(1, Alpha(Reward + i + "/fast result_complete_icon")));
            // Over the eight rows the gold rewards add up to 100 + 200 + 300 + 400 = 1000 and the
            // gems to 1 + 2 + 3 + 4 = 10.
            Assert.Equal(new[] { "1", "100", "2", "200", "300", "3", "400", "4" }, Enumerable.Range(1, 8).Select(i => Text(Reward + i + "/fast result_fast_reward_count1_txt")));
            Assert.Equal(new[] { "gem", "gold", "gem", "gold", "gold", "gem", "gold", "gem" }, Enumerable.Range(1, 8).Select(i => GameObject.Find(Reward + i + "/fast result_money2_icon").GetComponent<UISprite>().spriteName));
            string[] rank = Ranking();
            // The player's row comes first with 8 levels, followed by rows with 7 and 6; rank[2]
            // must be one of the names table's entries.
            Assert.Equal(new[] { "You", "8", "7", "6" }, new[] { rank[0], rank[1], rank[3], rank[5] });
            // Gold below is 2209: the 1000 already held (the countdown test has 1100 after one 100
            // reward) plus (8 + 1000) × 1.2 = 1209.6, with the fraction dropped; fastLock records
            // the 8 levels passed.
            Assert.Contains(rank[2], Model.Instance.getNames().Select(n => n.name));
            // 8 coins picked and the levels' 1000, times the second hat's 1.2; the levels' 10 gems
            Assert.Equal(new[] { "2209", "10", "8" }, new[] { Kept(Data.gold), Kept(Data.gem), Kept(Data.fastLock) });
        }

        [Fact]
        public void BlockBrokenFromBelowPaysItsGiftsCoinsInAFastLevel()
        {
            // The blast object is registered as the "prefab/blast" resource and is also set as the
            // block's blast.
            GameObject blast = new GameObject("blast", typeof(BreakScript), typeof(ParticleSystem));
            Host.AddResource("prefab/blast", blast);
            Host.AddResource("prefab/GoldGift", new GameObject("GoldGift", typeof(GiftScript)));
            StartRun();
            Click(Tutorial + "/fast_tutorial_bg");
            GameObject block = Scripted<BlockBreakScript>("items/Block1", b => b.blast = blast).gameObject;
            Host.Step();
            // After the hit from below, the block is hidden and the coin counter shows the 5 coins
            // its gifts paid.
            Collide(block, 1);
            Host.Step();
            Assert.False(block.activeSelf);
            Assert.Equal("5", Text(Coins));
        }

        [Fact]
        public void SaveMeCostsTwoThenFourGemsAndContinuesWithoutTheCoinsOfTheLevel()
        {
            // Six gems cover the first two save mes exactly (6 − 2 = 4, then 4 − 4 = 0), so the
            // third, costing 8, is refused.
            Profile.setInt(Data.gem, 6);
            StartRun();
            Click(Tutorial + "/fast_tutorial_bg");
            // One coin is taken in the first level and one in the second before the death; after
            // save me the counter is back to 1 and the second coin is back in the scene.
            GameObject first = Item<CoinScript>("first");
            Host.Step();
            Touch(first);
            Host.Step();
            Win();
            GameObject coin = Item<CoinScript>("coin");
            Host.Step();
            Touch(coin);
            Die();
            // Death stops the run and opens save me with the player's 6 gems and a price of 2.
            Assert.False(Run.isPlaying);
            Assert.Equal(new[] { "6", "2" }, new[] { Text(Saveme + "/saveme_title/gem_bg/gem_count_txt"), Text(Saveme + "/saveme_button/gem_cost_txt") });
            Host.Run(2);
            Assert.InRange(GameObject.Find(Saveme + "/saveme_title/timer_progress").GetComponent<UISprite>().fillAmount, 0.55f, 0.65f);

            Click(Saveme + "/saveme_button");
            Host.Step();
            Assert.Equal(4, Profile.getInt(Data.gem));
            // Paying closes the save me panel and the run plays again.
            Assert.Null(GameObject.Find(Saveme));
            Assert.True(Run.isPlaying);
            Assert.Equal("1", Text(Coins));
            Assert.NotNull(GameObject.Find("items/coin"));
            // No result appears after the wait, so a saved run does not end by itself.
            Host.Run(6);
            Assert.Null(GameObject.Find(Result));

            Die();
            Assert.Equal(new[] { "4", "4" }, new[] { Text(Saveme + "/saveme_title/gem_bg/gem_count_txt"), Text(Saveme + "/saveme_button/gem_cost_txt") });
            Click(Saveme + "/saveme_button");
            Host.Step();
            Assert.Equal(0, Profile.getInt(Data.gem));
            Die();
            // Each save me in the run doubles the price: 2, then 4, then 8.
            Assert.Equal("8", Text(Saveme + "/saveme_button/gem_cost_txt"));
            // without the gems save me is refused and the gem shop opens
            Click(Saveme + "/saveme_button");
            Assert.Equal("0", Kept(Data.gem));
            Assert.False(Run.isPlaying);
            Assert.Equal("0", Text(Anchor + "/diamondpanel/Diamond_icon/Diamond_money2_number_txt "));
        }

        [Fact]
        public void CountdownEndsTheRunAndTheLockRewardsOnlyLevelsBeyondItForFourHours()
        {
            StartRun();
            Click(Tutorial + "/fast_tutorial_bg");
            // Nothing is tapped after this death, so the save me countdown runs out and the run
            // goes to the result screen.
            Win();
            Win();
            Die();
            Host.Run(6);
            Assert.IsType<FastResultState>(DoodleGameUIManager.Instance.CurrentState);
            Assert.Null(GameObject.Find(Saveme));
            // levels 1 and 2: a gem and 100 coins; the lock holds 2 and its time starts now
            Assert.Equal(new[] { 1100, 1, 2 }, new[] { Profile.getInt(Data.gold), Profile.getInt(Data.gem), Profile.getInt(Data.fastLock) });
            // fastTime holds UTC ticks, and the lock's time must have started within a minute of
            // now.
            long started = Profile.getLong(Data.fastTime);
            Assert.InRange(DateTime.UtcNow.Ticks - started, 0, TimeSpan.TicksPerMinute);
            string[] rank = Ranking();
            // With 2 levels, the player is on the second row, below a count of 3 and above counts
            // of 2 and 1.
            Assert.Equal(new[] { "3", "You", "2", "1" }, new[] { rank[1], rank[2], rank[3], rank[5] });

            Click(Result + "/fast result_restart_btn");
            Host.Run(5);
            Click(Tutorial + "/fast_tutorial_bg");
            Win();
            Win();
            Win();
            Die();
            Host.Run(6);
            // only level 3 is beyond the lock: 2 gems
            Assert.Equal(new[] { 1100, 3, 3 }, new[] { Profile.getInt(Data.gold), Profile.getInt(Data.gem), Profile.getInt(Data.fastLock) });
            // The second run leaves the lock's start time as it was, so the four hours are counted
            // from the first run.
            Assert.Equal(started, Profile.getLong(Data.fastTime));
            // The complete icons show the three levels passed and hide the fourth.
            Assert.Equal(new float[] { 1, 1, 1, 0 }, Enumerable.Range(1, 4).Select(i => Alpha(Reward + i + "/fast result_complete_icon")));

            Click(Result + "/fast result_main_back_btn");
            Host.Run(6);
            Assert.Equal("MainUI", Application.loadedLevelName);
            // Going back to the menu destroys FastAttribute, which the run's own level loads keep.
            Assert.Empty(UnityEngine.Object.FindObjectsOfType(typeof(FastAttribute)));
            // Just under four hours remain, so the menu shows 03:59 and some seconds.
            Assert.Matches("^03:59:[0-5][0-9] Left$", Text(Anchor + "/mainpanel/main_fast_mode/main_timeleft_txt"));

            // four hours later the game starts again and the lock is gone
            Profile.setLong(Data.fastTime, started - TimeSpan.TicksPerHour * 4);
            // With the start time four hours in the past, passing through "Loading" clears the
            // lock to −1 and the menu hides its countdown.
            Application.LoadLevel("Loading");
            Host.Run(6);
            Assert.Equal(-1, Profile.getInt(Data.fastLock));
            Assert.Null(GameObject.Find(Anchor + "/mainpanel/main_fast_mode/main_timeleft_txt"));
        }

        [Fact]
        public void FirstThreeRunsStartAtFast1WithTheTutorialOnTheFirstTwoAndLaterOnesAnywhere()
        {
            // The first run starts paused behind the tutorial; tapping the tutorial removes it and
            // resumes the run.
            StartRun();
            Assert.True(Run.isPaused);
            Click(Tutorial + "/fast_tutorial_bg");
            Assert.Null(GameObject.Find(Tutorial));
            Assert.False(Run.isPaused);
            string level = null;
            // Runs 2 to 4 must start at Fast1, and the loop keeps quitting and starting new runs
            // while they still start there, up to run 39; only run 2 shows the tutorial, and the
            // title always counts from "Fast 1".
            for (int run = 2; run < 40 && (run <= 4 || level == "Fast1"); run++)
            {
                Click(FastHud + "/game（fast)_purse_button");
                Click(Anchor + "/pausepanel/fast_pause_quit_button");
                Host.Run(6);
                TapFast();
                level = Application.loadedLevelName;
                Assert.True(run > 3 || level == "Fast1", "run " + run + " at " + level);
                Assert.Equal(run == 2, GameObject.Find(Tutorial) != null);
                Assert.Equal(run == 2, Run.isPaused);
                Assert.Equal("Fast 1", Text(FastTitle + "/game_fast_count_txt"));
            }
            // The last run must start away from Fast1, and fastCount ends at 3 however many runs
            // the loop took.
            Assert.Matches("^Fast[2-8]$", level);
            Assert.Equal(3, Profile.getInt(Data.fastCount));
        }
    }
}
