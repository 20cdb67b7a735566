/*
 * Drives the main menu and the player profile under a test host. One test checks the defaults of a
 * new profile, then checks that spending, potion use and level progress survive a host reset that
 * reloads from the same data path. The other tests click through menu panels by path and assert
 * which UI state is current, which panels are shown and what labels and stored values read.
 */
using System.Linq;
using jalriNor.Excel;
using UnityEngine;
using Xunit;
using Data = GameAttribute.DataType;

namespace Game.Tests
{
    public class MenuTests : MainUiTest
    {
        [Fact]
        public void NewPlayerProfileIsCreatedAndKeptAfterARestart()
        {
            GameAttribute profile = Profile;
            // The two arrays pair up by position, so a new profile starts with 1000 gold, no gems,
            // 10 energy, 3 health potions, character 3 and hat 1.
            Assert.Equal(new[] { 1000, 0, 10, 3, 0, 3, 1, 1 }, new[] { Data.gold, Data.gem, Data.energy, Data.healthPotion, Data.atkPotion, Data.currentCharacter, Data.currentHat, Data.tutorial }.Select(t => profile.getInt(t)));
            Assert.Equal(new[] { 1, 0, 0 }, profile.characters.Select(c => c.isOwned));
            Assert.Equal(new[] { 1, 8, 20 }, profile.characters.Select(c => c.lv));
            Assert.Equal(new[] { 1, 0, 0, 0, 0, 0 }, profile.hats);
            Assert.Equal(20, profile.levels.Length);
            // Of the 20 levels only the one with id 1 starts unlocked, and it is also the current
            // level checked below.
            Assert.Equal(new[] { 1 }, profile.levels.Where(l => l.isUnlock == 1).Select(l => l.id));
            Assert.All(profile.bossLevels, b => Assert.Equal(0, b.isUnlock));
            Assert.Same(profile.levels[0], profile.currentLevel);
            Assert.False(profile.isCurrentBoss);
            Assert.Equal(new[] { 0, 1, 1, 1 }, profile.pageRewards.Select(p => p.unlock));

            // These changes must reach storage: 300 gold spent, one health potion used, level 1
            // passed and level 2 unlocked, saved through saveLevels, with no errors logged by the
            // host.
            Assert.True(profile.costGold(300, GameAttribute.costType.Upgrade));
            Assert.True(profile.usePotion(GameAttribute.PotionType.health));
            profile.levels[0].isPassed = 1;
            profile.levels[1].isUnlock = 1;
            profile.saveLevels(Data.levels);
            Assert.Empty(Host.Errors);

            // The data path is set again after the reset so the fresh profile reads what was saved
            // above: 1000 - 300 = 700 gold, 3 - 1 = 2 potions, and the current level moves on to
            // id 2.
            Host.Reset();
            Application.persistentDataPath = dataPath;
            GameAttribute again = Profile;
            Assert.NotSame(profile, again);
            Assert.Equal(700, again.getInt(Data.gold));
            Assert.Equal(2, again.getInt(Data.healthPotion));
            Assert.Equal(2, again.currentLevel.id);
            Assert.Equal(1, again.levels[0].isPassed);
        }

        [Fact]
        public void CoinShopSendsAPlayerShortOfGemsToTheDiamondShopAndSellsCoinsForGems()
        {
            OpenMenu();
            Click("dailypanel/daily_close_button");
            Click("mainpanel/title/money2_bg/money2_add_button");
            Assert.IsType<CoinState>(DoodleGameUIManager.Instance.CurrentState);
            Assert.Equal("X2000", Text("coinpanel/coin_coinbuy_2/coin_coin2_buy_number_txt"));
            Assert.Equal("15", Text("coinpanel/coin_coinbuy_2/coin_coin2_buy_price_txt"));

            // With 0 gems the 15-gem pack cannot be bought, so the click opens the diamond shop
            // over the coin shop and leaves gold and gems as they were.
            Click("coinpanel/coin_coinbuy_2");
            Assert.IsType<DiamondState>(DoodleGameUIManager.Instance.CurrentState);
            Assert.True(Shown("diamondpanel") && Shown("coinpanel"));
            Assert.Equal("$1.99", Text("diamondpanel/Diamond_diamondbuy_1/Diamond_diamond1_price_button_txt"));
            Assert.Equal(new[] { 1000, 0 }, new[] { Profile.getInt(Data.gold), Profile.getInt(Data.gem) });

            Click("diamondpanel/Diamond_diamond_buy_close");
            Assert.IsType<CoinState>(DoodleGameUIManager.Instance.CurrentState);
            // With 20 gems the same click buys: gold 1000 + 2000 = 3000 and gems 20 - 15 = 5,
            // stored at once, while the coin panel labels show the new totals only after the host
            // has run for 3 seconds.
            Profile.addGem(20);
            Click("coinpanel/coin_coinbuy_2");
            Assert.IsType<CoinState>(DoodleGameUIManager.Instance.CurrentState);
            Assert.Equal(new[] { "3000", "5" }, new[] { Kept(Data.gold), Kept(Data.gem) });
            Host.Run(3);
            Assert.Equal("3000", Text("coinpanel/coin_icon/coin_money1_number_txt"));
            Assert.Equal("5", Text("coinpanel/coin_icon/coin_money2_number_txt "));
        }

        [Fact]
        public void ScreensStackAndReturnToTheOneBefore()
        {
            OpenMenu();
            // Opening the menu lands on the daily panel shown above the main panel, with the
            // loading panel gone.
            Assert.IsType<DailyState>(DoodleGameUIManager.Instance.CurrentState);
            Assert.True(Shown("dailypanel") && Shown("mainpanel"));
            Assert.False(Shown("loadingpanel"));
            Assert.Equal("X 180", Text("dailypanel/daily_day1/daily_day1_count_txt"));

            Click("dailypanel/daily_close_button");
            Assert.IsType<MainState>(DoodleGameUIManager.Instance.CurrentState);
            Assert.False(Shown("dailypanel"));
            Assert.Equal("1-1", Text("mainpanel/main_normal_mode/main_currentprogress_number_txt"));

            // Each screen opened from another hides the one below it, and its back button returns
            // to that screen's state.
            Click("mainpanel/main_normal_start_button");
            Assert.IsType<LevelState>(DoodleGameUIManager.Instance.CurrentState);
            Assert.False(Shown("mainpanel"));
            Assert.Equal("1/4", Text("levelpanel/level_page/level_page_txt"));
            Assert.Equal("0/15", Text("levelpanel/title/star_icon/star_count_txt"));

            Click("levelpanel/back_button");
            Assert.IsType<MainState>(DoodleGameUIManager.Instance.CurrentState);
            Assert.True(Shown("mainpanel"));
            Assert.False(Shown("levelpanel"));
        }

        [Fact]
        public void SettingSwitchesAreKept()
        {
            OpenMenu();
            Click("dailypanel/daily_close_button");
            Click("mainpanel/main_setting_icon");
            Assert.IsType<SettingState>(DoodleGameUIManager.Instance.CurrentState);
            string music = "settingpanel/setting_setting/setting_music_button", sound = "settingpanel/setting_setting/setting_sound_button";
            // The close background on a switch is shown only while that switch is off, that is,
            // stored as 0.
            Assert.False(Shown(music + "/setting_music_close_bg"));

            Click(music);
            Click(sound);
            Assert.Equal(new[] { "0", "0" }, new[] { Kept(Data.musicSwitch), Kept(Data.soundSwitch) });
            Assert.True(Shown(music + "/setting_music_close_bg") && Shown(sound + "/setting_sound_close_bg"));

            Click(music);
            Assert.Equal("1", Kept(Data.musicSwitch));
            Assert.False(Shown(music + "/setting_music_close_bg"));
        }
    }
}
