/*
 * Tests of the main menu that open it through MainUiTest and drive it with clicks, the back key
 * and host steps, then check values kept in the profile and the text of labels. Helpers write the
 * daily and energy times into the profile relative to now, since the menu measures elapsed time
 * from them: the daily clock uses Unix seconds and the energy clock uses local file time. A fresh
 * profile opens on the daily screen, so the tests that exercise other screens close that screen
 * first. Platform effects are read back from DoodlePlatform's recorded purchases, rates and
 * counters, and reported purchases are simulated by calling UnityHandler.Instance.PurchaseSuccess.
 */
using System;
using System.Linq;
using jalriNor.Excel;
using jalriNor.UI;
using UnityEngine;
using Xunit;
using Data = GameAttribute.DataType;

namespace Game.Tests
{
    public class MenuScreenTests : MainUiTest
    {
        private static int[] Money()
        {
            // Gold first and gems second, the order the tests compare against.
            return new[] { Profile.getInt(Data.gold), Profile.getInt(Data.gem) };
        }

        private static IUIState Current
        {
            get { return DoodleGameUIManager.Instance.CurrentState; }
        }

        // The kept daily time as the server's clock counts it, days ago.
        private static void LastDaily(double daysAgo)
        {
            // Unix seconds minus daysAgo × ONE_DAY; the cast drops any fraction of a second, so
            // 1.1 days puts the last claim more than one day back.
            Profile.setLong(Data.dailyTime, DateTimeOffset.UtcNow.ToUnixTimeSeconds() - (long)(daysAgo * DailyUI.ONE_DAY));
        }

        // The kept energy, last counted the given seconds ago (the energy clock counts in file time).
        private static void Energy(int energy, int secondsAgo)
        {
            Profile.setInt(Data.energy, energy);
            // Local time in file-time units, unlike the UTC Unix seconds of the daily time.
            Profile.setLong(Data.energyTime, DateTime.Now.AddSeconds(-secondsAgo).ToFileTime());
        }

        // The phone's back key.
        private static void PressBack()
        {
            // The key is held for a single step and then released, so the menu sees exactly one
            // press.
            Host.SetKey(KeyCode.Escape, true);
            Host.Step();
            Host.SetKey(KeyCode.Escape, false);
        }

        [Fact]
        public void DailyRewardFollowsTheServerDayAndIsGivenOnce()
        {
            OpenMenu();
            // A fresh profile starts on day 1 with the day's time stamped within a minute of now.
            Assert.IsType<DailyState>(Current);
            Assert.Equal("1", Kept(Data.dailyDay));
            Assert.True(Math.Abs(DateTimeOffset.UtcNow.ToUnixTimeSeconds() - long.Parse(Kept(Data.dailyTime))) < 60);
            Assert.True(Shown("dailypanel/daily_day1/daily_kk_bg") && Shown("dailypanel/daily_day2/daily_gray_bg"));
            Assert.Equal("X 5", Text("dailypanel/daily_day2/daily_day2_count_txt"));

            // Day 2 is tapped first; the later assertions show that only the current day's tap
            // grants anything and returns to the main state.
            Click("dailypanel/daily_day2");
            Click("dailypanel/daily_day1");
            Assert.IsType<MainState>(Current);
            // The starting gold plus the day 1 reward gives 1180, and six coins fly.
            Assert.Equal(new[] { "1180", "1" }, new[] { Kept(Data.gold), Kept(Data.dailyIsReceived) });
            Assert.True(Shown("actionpanel/coins/cion6") && !Shown("actionpanel/coins/cion7"));
            Click("mainpanel/main_dailyreward_button");
            Assert.True(Shown("dailypanel/daily_day1/daily_achived_bg"));
            // Tapping a day that has already been claimed leaves the gold at 1180.
            Click("dailypanel/daily_day1");
            Assert.Equal(1180, Profile.getInt(Data.gold));

            // Moving the last claim 1.1 days back lets the menu advance to day 2 and clear the
            // received flag during the run.
            LastDaily(1.1);
            Host.Run(3);
            Assert.Equal(new[] { "2", "0" }, new[] { Kept(Data.dailyDay), Kept(Data.dailyIsReceived) });
            Click("mainpanel/main_dailyreward_button");
            Assert.True(Shown("dailypanel/daily_day1/daily_achived_bg") && !Shown("dailypanel/daily_day2/daily_gray_bg"));
            // The day marker is re-anchored from day 1 onto day 2.
            Assert.Equal("daily_day2", GameObject.Find(Anchor + "dailypanel/daily_day1/daily_kk_bg").GetComponent<UIAnchor>().container.name);
            Click("dailypanel/daily_day2");
            Assert.Equal(new[] { 1180, 5 }, new[] { Profile.getInt(Data.gold), Profile.getInt(Data.atkPotion) });

            // Starting at day 6 with a day elapsed gives day 7, whose reward is a single hat that
            // also becomes the current hat.
            Profile.setInt(Data.dailyDay, 6);
            LastDaily(1.1);
            Host.Run(3);
            Click("mainpanel/main_dailyreward_button");
            Assert.Equal("X 1", Text("dailypanel/daily_day7/daily_day7_count_txt"));
            Click("dailypanel/daily_day7");
            Assert.Equal(new[] { 1, 0, 1 }, Profile.hats.Take(3));
            Assert.Equal(new[] { "3", "1", "1" }, new[] { Kept(Data.currentHat), Kept(Data.dailyHatGet), Kept(Data.dailyIsReceived) });
        }

        [Fact]
        public void AMissedDayRestartsTheWeek()
        {
            OpenMenu();
            Click("dailypanel/daily_close_button");
            // Day 7 claimed, but 2.5 days ago, which skips a day: the week restarts at day 1 and
            // the periodic count becomes 1.
            Profile.setInt(Data.dailyDay, 7);
            Profile.setInt(Data.dailyIsReceived, 1);
            LastDaily(2.5);
            Host.Run(3);
            Assert.Equal(new[] { "1", "0", "1" }, new[] { Kept(Data.dailyDay), Kept(Data.dailyIsReceived), Kept(Data.dailyPeriodicCount) });

            Click("mainpanel/main_dailyreward_button");
            Assert.True(Shown("dailypanel/daily_day2/daily_gray_bg") && !Shown("dailypanel/daily_day1/daily_achived_bg"));
            // With the periodic count at 1, the day 2 reward reads X 210 instead of the first
            // week's X 5.
            Assert.Equal("X 210", Text("dailypanel/daily_day2/daily_day2_count_txt"));
        }

        [Fact]
        public void CoinsFlyAndADiamondPackIsGrantedOnlyWhenItsPurchaseIsReported()
        {
            DoodlePlatform.Purchases.Clear();
            OpenMenu();
            Click("dailypanel/daily_close_button");
            Profile.addGem(10);
            Click("mainpanel/title/money2_bg/money2_add_button");
            // The icon is placed at (1, 1, 0) and its position is kept as the coins' destination.
            Vector3 icon = GameObject.Find(Anchor + "coinpanel/coin_icon/coin_money1_icon ").transform.position = new Vector3(1, 1, 0);
            // Pack 1 turns the 10 gems into 1000 more gold, so 1000 gold and 10 gems become 2000
            // and 0.
            Click("coinpanel/coin_coinbuy_1");
            Assert.Equal(new[] { 2000, 0 }, Money());
            Host.Step();
            Assert.True(Shown("actionpanel/coins/cion2") && !Shown("actionpanel/coins/cion3"));
            Transform coin = GameObject.Find(Anchor + "actionpanel/coins/cion1").transform;
            // Halfway through, the coin is still away from the icon; after 1.2 in total it has
            // landed on the icon and been hidden.
            Host.Run(0.5f);
            Assert.True(Vector3.Distance(icon, coin.position) > 0.1f);
            Host.Run(0.7f);
            Assert.False(Shown("actionpanel/coins/cion1"));
            Assert.Equal(icon, coin.position);

            Click("coinpanel/coin_buy_close");
            Click("mainpanel/title/money1_bg/money1_add_button");
            Assert.IsType<DiamondState>(Current);
            Assert.Equal(new[] { "X130", "$4.99" }, new[] { Text("diamondpanel/Diamond_diamondbuy_2/Diamond_coin2_buy_number_txt"), Text("diamondpanel/Diamond_diamondbuy_2/Diamond_diamond2_price_button_txt") });
            Click("diamondpanel/Diamond_diamondbuy_2");
            // The purchase of pack 2 is only requested: product 1 is recorded while gold and gems
            // stay unchanged.
            Host.Run(3);
            Assert.Equal(new[] { 1 }, DoodlePlatform.Purchases);
            Assert.Equal(new[] { 2000, 0 }, Money());

            // Only the reported success grants the 130 gems, and four gems fly.
            UnityHandler.Instance.PurchaseSuccess("1");
            Assert.Equal(new[] { 2000, 130 }, Money());
            Assert.True(Shown("actionpanel/gems/gem4") && !Shown("actionpanel/gems/gem5"));
            Host.Run(3);
            Assert.Equal("130", Text("diamondpanel/Diamond_icon/Diamond_money2_number_txt "));
        }

        [Fact]
        public void EnergyComesBackOverTimeAndIsRefilledWithGems()
        {
            Energy(5, 1798);
            OpenMenu();
            Click("dailypanel/daily_close_button");
            Assert.Equal(new[] { "6", "29:5" }, new[] { Text("mainpanel/title/energy_bg/energy_count_txt"), Text("mainpanel/title/energy_bg/energy_time_txt").Substring(0, 4) });
            Assert.Equal("6", Kept(Data.energy));

            // 3 × 1800 + 60 seconds restores three units, so the energy goes from 6 to 9.
            Energy(6, 3 * 1800 + 60);
            OpenMenu();
            Assert.Equal("9", Kept(Data.energy));

            Click("mainpanel/title/energy_bg/energy_add_button");
            Assert.IsType<EnergeState>(Current);
            Assert.Equal(new[] { "X 1", "5" }, new[] { Text("energypanel/buy_energy_txt"), Text("energypanel/energy_buybtn/buy_energy_button/energy_diamond_count_txt") });
            // With no gems the refill opens the gem shop instead.
            Click("energypanel/energy_buybtn/buy_energy_button");
            Assert.IsType<DiamondState>(Current);
            Click("diamondpanel/Diamond_diamond_buy_close");
            // 8 gems cover the 5-gem refill, leaving 3; energy goes to its maximum of 10 and the
            // timer reads "max".
            Profile.addGem(8);
            Click("energypanel/energy_buybtn/buy_energy_button");
            Assert.IsType<MainState>(Current);
            Assert.Equal(new[] { "10", "3" }, new[] { Kept(Data.energy), Kept(Data.gem) });
            Assert.Equal(new[] { "10", "max" }, new[] { Text("mainpanel/title/energy_bg/energy_count_txt"), Text("mainpanel/title/energy_bg/energy_time_txt") });
        }

        [Fact]
        public void SettingsApplyMusicSoundAndNotificationsAndShowCredits()
        {
            // With the sound switch at 0 the button sound stays silent on the first tap, and the
            // sound button shows its closed background.
            Profile.setInt(Data.soundSwitch, 0);
            OpenMenu();
            SoundManager sound = SingletonObject<SoundManager>.instance;
            AudioSource button = sound.transform.Find("Button").GetComponent<AudioSource>();
            Assert.True(sound.bgmSound.isPlaying);
            Click("dailypanel/daily_close_button");
            Click("mainpanel/main_setting_icon");
            Host.Step();
            Assert.False(button.isPlaying);

            string setting = "settingpanel/setting_setting/";
            Assert.True(Shown(setting + "setting_sound_button/setting_sound_close_bg") && !Shown(setting + "setting_notify_switch_button/setting_notify_close_bg"));
            // Turning the sound on makes that same tap's button sound play.
            Click(setting + "setting_sound_button");
            Host.Step();
            Assert.True(button.isPlaying);
            // The music button toggles the background music off and then on again.
            Click(setting + "setting_music_button");
            Assert.False(sound.bgmSound.isPlaying);
            Click(setting + "setting_music_button");
            Assert.True(sound.bgmSound.isPlaying);

            // The notification switch is passed to the platform; its closed background stays shown
            // when the settings are reopened, while the credits are hidden again.
            Click(setting + "setting_notify_switch_button");
            Assert.Equal(0, DoodlePlatform.GetNotifiSwitch());
            Click("settingpanel/setting_credits_button");
            Assert.True(Shown("settingpanel/setting_credits"));
            Click("settingpanel/setting_close_button");
            Click("mainpanel/main_setting_icon");
            Assert.True(Shown(setting + "setting_notify_switch_button/setting_notify_close_bg") && !Shown("settingpanel/setting_credits"));
        }

        [Fact]
        public void RateMoreGamesAndQuitScreens()
        {
            withRatePanel = true;
            DoodlePlatform.Rates.Clear();
            DoodlePlatform.MoreGamesCount = 0;
            OpenMenu();
            // The rate screen comes first and clears isNeedRate, so it asks only once; closing it
            // leads on to the daily screen.
            Assert.IsType<RateState>(Current);
            Assert.Equal("0", Kept(Data.isNeedRate));
            Click("ratepanel/rate_yes");
            Assert.Equal(new[] { "com.example.game" }, DoodlePlatform.Rates);
            Click("ratepanel/rate_quit");
            Assert.IsType<DailyState>(Current);
            Click("dailypanel/daily_close_button");

            PressBack();
            Assert.IsType<QuitState>(Current);
            // The quit buttons' anchor is offset to 0.36 when the quit screen opens.
            Assert.Equal(0.36f, GameObject.Find(Anchor + "quitpanel/buttons").GetComponent<UIAnchor>().relativeOffset.y);
            Assert.True(Shown("mainpanel/main_moregames_button/main_moregames_red"));
            // The more-games button counts one visit and clears the red dot, both kept and shown.
            Click("quitpanel/buttons/quit_more_game");
            Assert.Equal(1, DoodlePlatform.MoreGamesCount);
            Assert.Equal("0", Kept(Data.moreGameRed));
            Assert.False(Shown("mainpanel/main_moregames_button/main_moregames_red"));
            Click("quitpanel/buttons/quit_no");
            Assert.IsType<MainState>(Current);
            Assert.False(Shown("quitpanel"));

            // A second press of the back key closes the quit screen again, leaving the main state.
            PressBack();
            PressBack();
            Assert.IsType<MainState>(Current);
            PressBack();
            Click("quitpanel/buttons/quit_yes");
            Assert.True(Host.QuitRequested);
        }

        [Fact]
        public void SpecialOfferCountsDownFromTheProfileAndIsGrantedOnlyWhenItsPurchaseIsReported()
        {
            DoodlePlatform.Purchases.Clear();
            // 47 of the offer's hours have passed, so just under one hour is left, both on the
            // button and on the offer screen.
            Profile.setLong(Data.LTOTime, DateTime.UtcNow.AddHours(-47).Ticks);
            OpenMenu();
            Click("dailypanel/daily_close_button");
            Assert.StartsWith("00:59:", Text("mainpanel/main_specialoffer_button/main_specialoffer_button_txt"));
            Click("mainpanel/main_specialoffer_button");
            Assert.IsType<SpecialofferState>(Current);
            Assert.StartsWith("00:59:", Text("specialofferpanel/specialoffer_success/specialoffer_Value/specialoffer_Only_txt"));

            // Buying requests product 6 but keeps the offer screen open and grants nothing until
            // success is reported.
            Click("specialofferpanel/specialoffer_buynow");
            Host.Run(3);
            Assert.Equal(new[] { 6 }, DoodlePlatform.Purchases);
            Assert.IsType<SpecialofferState>(Current);
            Assert.Equal(new[] { 1000, 0 }, Money());
            Assert.Equal(0, Profile.characters[1].isOwned);

            // The reported success grants 2000 gold, 130 gems and character 1, turns the offer off
            // and returns to the main screen with coins and gems flying.
            UnityHandler.Instance.PurchaseSuccess("6");
            Assert.Equal(new[] { 3000, 130 }, Money());
            Assert.Equal(1, Profile.characters[1].isOwned);
            Assert.Equal("0", Kept(Data.isShowLTO));
            Assert.IsType<MainState>(Current);
            Assert.False(Shown("mainpanel/main_specialoffer_button"));
            Assert.True(Shown("actionpanel/coins/cion6") && Shown("actionpanel/gems/gem6"));
        }

        [Fact]
        public void PlatformMessagesReachTheirListeners()
        {
            OpenMenu();
            Click("dailypanel/daily_close_button");
            GameObject handler = GameObject.Find("_UnityHandler");
            // Three seconds remain; one step still shows the older time, and only the "onResume"
            // message makes the label read the profile again.
            Profile.setLong(Data.LTOTime, DateTime.UtcNow.AddHours(-48).AddSeconds(3).Ticks);
            Host.Step();
            Assert.StartsWith("47:59:", Text("mainpanel/main_specialoffer_button/main_specialoffer_button_txt"));
            handler.SendMessage("Handle", "onResume");
            Host.Step();
            Assert.StartsWith("00:00:0", Text("mainpanel/main_specialoffer_button/main_specialoffer_button_txt"));
            // When the countdown runs out, the button is hidden and isShowLTO is stored as 0.
            Host.Run(3);
            Assert.False(Shown("mainpanel/main_specialoffer_button"));
            Assert.Equal("0", Kept(Data.isShowLTO));

            PressBack();
            UIAnchor buttons = GameObject.Find(Anchor + "quitpanel/buttons").GetComponent<UIAnchor>();
            // The offset is changed so that the "onFullScreenClosed" message has to restore it to
            // 0.36.
            buttons.relativeOffset.y = 0.09f;
            handler.SendMessage("Handle", "onFullScreenClosed");
            Assert.Equal(0.36f, buttons.relativeOffset.y);

            string claimed = null;
            // A "Claim" message reaches onClaim with its argument unchanged.
            UnityHandler.Instance.onClaim += data => claimed = data;
            handler.SendMessage("Claim", "gift");
            Assert.Equal("gift", claimed);
        }
    }
}
