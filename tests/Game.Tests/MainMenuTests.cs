/*
 * Drives the main menu by taps on its buttons and checks what it shows and what it keeps in the
 * player's profile. Each test that needs a starting state edits Profile before OpenMenu, and all
 * but the first tap the daily panel's close button before anything else; game time moves through
 * Host.Run and Host.Step. The tests walk the main screen with its countdowns, and the level select
 * with its pages, rewards and the energy a level costs. They also cover the upgrade screen with
 * characters and hats, and the shop, which falls back to the coin and diamond screens when money
 * runs short. Expected amounts follow from a fresh profile's 1000 coins and 0 gems, as the first
 * test shows.
 */
using System;
using System.Linq;
using jalriNor.Excel;
using UnityEngine;
using Xunit;
using Data = GameAttribute.DataType;

namespace Game.Tests
{
    public class MainMenuTests : MainUiTest
    {
        /// <summary>
        /// These path prefixes sit beneath Anchor and are joined to the panel path that follows
        /// them.
        /// </summary>
        private const string Level = "levelpanel/", Upgrade = "upgradepanel/upgrade_property_bg/", Shop = "shoppanel/";

        /// <summary>
        /// This is the main menu's UI manager, read through its singleton, for its lists of money
        /// and energy labels.
        /// </summary>
        private static UIManagerForMain Menu
        {
            get { return SingletonObject<UIManagerForMain>.instance; }
        }

        /// <summary>
        /// Anchor is prefixed here, so callers pass the same short paths they pass to Text and
        /// Click.
        /// </summary>
        private static string Sprite(string path)
        {
            return GameObject.Find(Anchor + path).GetComponent<UISprite>().spriteName;
        }

        [Fact]
        public void MainMenuShowsMoneyTheCharacterTheProgressTheCountdownsAndTheHints()
        {
            // p stands for the profile, and every edit below lands before OpenMenu, so the menu
            // reads the edits when it first draws.
            GameAttribute p = Profile;
            // Character 1 is the one the name label shows as Mario, at level 1.
            p.setInt(Data.currentCharacter, 1);
            p.setInt(Data.tutorial, 2);
            p.setInt(Data.energy, 7);
            // Energy time is stored as a Windows file time, while the fast-mode and offer times
            // below are stored as ticks; the energy countdown then reads just under thirty
            // minutes, 29:5x.
            p.setLong(Data.energyTime, DateTime.Now.ToFileTime());
            p.setInt(Data.fastLock, 0);
            // This is four hours ago less nine seconds, so under ten seconds of the four-hour wait
            // remain and the countdown starts with 00:00:0 and ends with Left.
            p.setLong(Data.fastTime, DateTime.UtcNow.AddHours(-4).AddSeconds(9).Ticks);
            // Set one day back, the special offer label reads just under twenty-four hours,
            // 23:59:5x.
            p.setLong(Data.LTOTime, DateTime.UtcNow.AddDays(-1).Ticks);
            p.setInt(Data.dailyIsReceived, 1);
            // The daily time is stored in Unix seconds, unlike the other stored times.
            p.setLong(Data.dailyTime, DateTimeOffset.UtcNow.ToUnixTimeSeconds());
            // page 1 and boss 1 are won: the next level is the first of menu page 2, which holds levels 11-15
            for (int i = 0; i < 5; i++)
                p.levels[i].isPassed = p.levels[i].isUnlock = 1;
            // The chained assignment sets boss 1's passed and unlock flags and level 11's unlock
            // flag (index 10), all to 1.
            p.bossLevels[0].isPassed = p.bossLevels[0].isUnlock = p.levels[10].isUnlock = 1;
            // This recomputes the current level from the edited flags; the progress label then
            // reads 2-1.
            p.refreshCurrentLevelData();

            OpenMenu();
            Assert.IsType<MainState>(DoodleGameUIManager.Instance.CurrentState);
            Assert.Equal(Enumerable.Repeat("1000", 6), Menu.goldLabels.Select(l => l.text));
            Assert.Equal(Enumerable.Repeat("0", 6), Menu.gemLabels.Select(l => l.text));
            Assert.Equal(Enumerable.Repeat("7", 4), Menu.energyLabels.Select(l => l.text));
            Assert.All(Menu.energyTimeLabels, l => Assert.StartsWith("29:5", l.text));
            Assert.Equal("Mario", Text("mainpanel/main_playername/main_playername_txt"));
            Assert.Equal("1", Text("mainpanel/main_playername/main_character_level_bg/main_character_level_txt"));
            Assert.Equal("2-1", Text("mainpanel/main_normal_mode/main_currentprogress_number_txt"));
            Assert.True(Shown("mainpanel/main_fast_mode/main_fast_lock"));
            Assert.StartsWith("00:00:0", Text("mainpanel/main_fast_mode/main_timeleft_txt"));
            Assert.EndsWith(" Left", Text("mainpanel/main_fast_mode/main_timeleft_txt"));
            Assert.StartsWith("23:59:5", Text("mainpanel/main_specialoffer_button/main_specialoffer_button_txt"));
            Assert.True(Shown("mainpanel/main_dailyreward_button"));
            // Tutorial step 2 shows the normal mode's hint and not the fast mode's.
            Assert.True(Shown("mainpanel/tutorialnormalpanel"));
            Assert.False(Shown("mainpanel/tutorialfastpanel"));
            Assert.True(Shown("mainpanel/main_upgrade_button/main_upgrade_red"));

            // the fast mode's four hours' wait ends: its countdown goes, its lock stays until the tutorial reaches it
            Host.Run(6);
            Assert.Equal("-1", Kept(Data.fastLock));
            Assert.False(Shown("mainpanel/main_fast_mode/main_timeleft_txt"));
            Assert.True(Shown("mainpanel/main_fast_mode/main_fast_lock"));
        }

        [Fact]
        public void LevelSelectShowsPagesStarsAndRewardsUnlocksAPageAndALevelButtonSpendsEnergyToLoadTheLevel()
        {
            GameAttribute p = Profile;
            // These are the stars of levels 1-5. They sum to 12 of the 15 possible, as the star
            // counter shows, and level 4's two stars light two of its three star icons.
            int[] stars = { 3, 3, 3, 2, 1 };
            for (int i = 0; i < 5; i++)
            {
                p.levels[i].isPassed = p.levels[i].isUnlock = 1;
                p.levels[i].starCount = stars[i];
            }
            p.bossLevels[0].isPassed = p.bossLevels[0].isUnlock = p.levels[10].isUnlock = 1;
            // Boss 1's reward on page 1 starts ready to claim (1); once claimed it becomes 2.
            p.pageRewards[0].reward4 = 1;
            // Page 2 starts locked (2); buying it sets 0.
            p.pageRewards[1].unlock = 2;
            p.refreshCurrentLevelData();
            OpenMenu();
            Click("dailypanel/daily_close_button");

            // the menu opens at the current level's page, locked until it is bought: 10 gems at character level 10
            Click("mainpanel/main_normal_start_button");
            Assert.IsType<LevelState>(DoodleGameUIManager.Instance.CurrentState);
            // The page counter reads 2 of 4 because the current level, 11, is on that page.
            Assert.Equal("2/4", Text(Level + "level_page/level_page_txt"));
            Assert.True(Shown(Level + "level_button/left_level_button") && Shown(Level + "level_button/right_level_button"));
            Assert.Equal(new[] { "unlocked", "locked", "locked", "locked", "locked" }, Enumerable.Range(1, 5).Select(i => Sprite(Level + "level_level" + i + "_button")));
            Assert.Equal("boss_locked", Sprite(Level + "level_boss_button"));
            Assert.Equal("Episode 2", Text(Level + "level_lock/level_page/level_page_txt"));
            Assert.Equal("10", Text(Level + "level_lock/level_unlock/level_lock_gem"));
            Assert.Equal("Character lv > 10", Text(Level + "level_lock/level_unlock/level_lock_lv"));
            // The label is red because the 10-gem price is above the 0 gems held.
            Assert.Equal(Color.red, GameObject.Find(Anchor + Level + "level_lock/level_unlock/level_lock_gem").GetComponent<UILabel>().color);
            // With 0 gems and character 1 below level 10 the button shows lock2; later, with 25
            // gems and character 3, it shows lock1.
            Assert.Equal("lock2", Sprite(Level + "level_lock/level_lock_button"));
            Click(Level + "level_lock/level_lock_button");
            // A tap on the lock with neither condition met leaves the page locked.
            Assert.Equal(2, p.pageRewards[1].unlock);

            // page 1: passed levels with their stars, two star rewards ready and boss 1's reward to claim
            Click(Level + "level_button/left_level_button");
            Assert.Equal("1/4", Text(Level + "level_page/level_page_txt"));
            Assert.False(Shown(Level + "level_button/left_level_button"));
            Assert.All(Enumerable.Range(1, 5), i => Assert.Equal("passed", Sprite(Level + "level_level" + i + "_button")));
            Assert.Equal(new[] { Color.white, Color.white, Color.gray }, Enumerable.Range(1, 3).Select(i => GameObject.Find(Anchor + Level + "level_level4_button/level_star/level_mapstar" + i + "_icon").GetComponent<UISprite>().color));
            Assert.Equal("boss_passed", Sprite(Level + "level_boss_button"));
            Assert.Equal("12/15", Text(Level + "title/star_icon/star_count_txt"));
            Assert.Equal(new[] { "star_reward_button", "star_reward1_button", "star_reward_gray_button" }, Enumerable.Range(1, 3).Select(i => Sprite(Level + "level_reward/level_star_reward_button" + i)));
            Assert.Equal("Episode 1 competed!", Text(Level + "level_boss_reward/level_reward_boss_title"));
            Assert.Equal(new[] { "1000", "10" }, new[] { Text(Level + "level_boss_reward/level_gold_reward/level_reward_gold_count"), Text(Level + "level_boss_reward/level_gem_reward/level_reward_gem_count") });
            Click(Level + "level_reward/level_star_reward_button2");
            // the grey 15-star reward's collider is off: a tap on it pays nothing
            Click(Level + "level_reward/level_star_reward_button3");
            Click(Level + "level_boss_reward/level_boss_reward_claim");
            Assert.False(Shown(Level + "level_boss_reward"));
            // Worked example: 1000 coins plus the boss's 1000 gives 2000. The boss's 10 gems leave
            // 15 of the 25 to the star reward claimed above, which pays no coins.
            Assert.Equal(new[] { "2000", "25" }, new[] { Kept(Data.gold), Kept(Data.gem) });
            // Only the second star reward is marked taken (1), the boss reward is marked claimed
            // (2), and the grey third one stays 0.
            Assert.Equal(new[] { 0, 1, 0, 2 }, new[] { p.pageRewards[0].reward1, p.pageRewards[0].reward2, p.pageRewards[0].reward3, p.pageRewards[0].reward4 });

            // with the gems and not the level the page stays locked; with both it opens for 10 gems
            p.setInt(Data.currentCharacter, 1);
            Click(Level + "level_button/right_level_button");
            Click(Level + "level_lock/level_lock_button");
            Assert.True(Shown(Level + "level_lock"));
            // The test switches to character 3, then leaves page 2 and comes back so the page is
            // drawn again for that character.
            p.setInt(Data.currentCharacter, 3);
            Click(Level + "level_button/left_level_button");
            Click(Level + "level_button/right_level_button");
            Assert.Equal("lock1", Sprite(Level + "level_lock/level_lock_button"));
            Click(Level + "level_lock/level_lock_button");
            Assert.False(Shown(Level + "level_lock"));
            // 25 gems less the 10-gem price leaves 15.
            Assert.Equal("15", Kept(Data.gem));
            Assert.Equal(0, p.pageRewards[1].unlock);

            // boss 3 is locked: its button does nothing; page 5 is still to come, with no arrow to the right
            Click(Level + "level_boss_button");
            // Three taps from page 2 reach the page still to come, beyond the four counted pages;
            // the three taps back return to page 2.
            for (int i = 0; i < 3; i++)
                Click(Level + "level_button/right_level_button");
            Assert.True(Shown(Level + "level_coming_bg") && Shown(Level + "level_level2_bg"));
            Assert.False(Shown(Level + "level_button/right_level_button") || Shown(Level + "level_lock"));
            for (int i = 0; i < 3; i++)
                Click(Level + "level_button/left_level_button");

            // level 11 costs one energy; the energy icon flies to its button, then the game loads it through "Loading"
            Assert.Equal("10", Kept(Data.energy));
            Click(Level + "level_level1_button");
            Assert.Equal("9", Kept(Data.energy));
            Assert.Equal("level11", LoadingManger.levelName);
            // firstIn is set for level 11 only.
            Assert.Equal(new[] { 0, 1 }, new[] { p.levels[0].firstIn, p.levels[10].firstIn });
            GameObject energy = GameObject.Find(Anchor + "actionpanel/energy_icon");
            Vector3 button = GameObject.Find(Anchor + Level + "level_level1_button").transform.position;
            // Half a second into the icon's flight, no level has been requested yet.
            Host.Run(0.5f);
            Assert.Null(Host.RequestedLevel);
            // At most thirty more frames pass, so a load that never comes fails the next assert
            // instead of looping.
            for (int i = 0; i < 30 && Host.RequestedLevel == null; i++)
                Host.Step();
            Assert.Equal("Loading", Host.RequestedLevel);
            // The icon ends exactly on the button's position once the load is requested.
            Assert.Equal(button, energy.transform.position);
            Assert.True(Shown("loadingpanel"));
        }

        [Fact]
        public void UpgradeShowsCharactersAndHatsChoosesBuysAndLevelsTheCurrentCharacterUp()
        {
            OpenMenu();
            Click("dailypanel/daily_close_button");
            Click("mainpanel/main_upgrade_button");
            Assert.IsType<UpgradeState>(DoodleGameUIManager.Instance.CurrentState);
            string profile = Upgrade + "upgrade_profile_tag/";
            // The screen opens on the current character before any choice: Lv.20, 250 hit points,
            // 40 attack, and 5880 to level up.
            Assert.Equal(new[] { "Lv.20", "250", "40", "5880" }, new[] { "upgrade_level_txt", "upgrade_hp_txt", "upgrade_attack_txt", "upgrade_btn/upgrade_cost_txt" }.Select(l => Text(profile + l)));
            Assert.StartsWith("For making american great again", Text(profile + "upgrade_story_txt"));
            Assert.True(Shown("upgradepanel/upgrade_character2/upgrade_character2_button") && Shown("upgradepanel/upgrade_character3/upgrade_character3_button"));

            // Mario, owned, becomes the current character and levels up for 60 coins
            Click("upgradepanel/upgrade_character1");
            Assert.Equal("1", Kept(Data.currentCharacter));
            // Character 1 at level 1 has 60 hit points, 2 attack and a next-level cost of 60
            // coins, matching levelUpCost.
            Assert.Equal(new[] { "Lv.1", "60", "2", "60" }, new[] { "upgrade_level_txt", "upgrade_hp_txt", "upgrade_attack_txt", "upgrade_btn/upgrade_cost_txt" }.Select(l => Text(profile + l)));
            Assert.Equal(60, Profile.levelUpCost());
            Click(profile + "upgrade_btn");
            // 1000 - 60 leaves 940.
            Assert.Equal("940", Kept(Data.gold));
            // One level up takes hit points from 60 to 70 (+10) and attack from 2 to 4 (+2), with
            // the next cost 180; characters[0] is now at level 2.
            Assert.Equal(new[] { "Lv.2", "70", "4", "180" }, new[] { "upgrade_level_txt", "upgrade_hp_txt", "upgrade_attack_txt", "upgrade_btn/upgrade_cost_txt" }.Select(l => Text(profile + l)));
            Assert.Equal(new[] { "+10", "+2" }, new[] { Text("actionpanel/upgrade_hp_add_txt"), Text("actionpanel/upgrade_atk_add_txt") });
            Assert.Equal(2, Profile.characters[0].lv);

            // Mr.Trump for 650 gems
            Profile.addGem(700);
            Click("upgradepanel/upgrade_character3/upgrade_character3_button");
            Assert.Equal(new[] { "50", "3" }, new[] { Kept(Data.gem), Kept(Data.currentCharacter) });
            Assert.Equal(1, Profile.characters[2].isOwned);
            Assert.False(Shown("upgradepanel/upgrade_character3/upgrade_character3_button"));

            // hats: the owned one has no price; a bought one is worn, and buying an owned one again costs nothing
            Click(Upgrade + "upgrade_skin_button");
            string skin = Upgrade + "upgrade_skin_tag/upgrade_skin";
            // Hat 1 is owned and shows no price. Hat 4 is priced in gems, as the gem and coin
            // totals below bear out.
            Assert.Equal(new[] { "", "1200", "3000", "50", "130", "300" }, Enumerable.Range(1, 6).Select(i => Text(skin + i + "/upgrade_buy_skin_" + i + "/upgrade_skin_price_txt")));
            Assert.True(Shown(skin + "1/upgrade_skin_tick"));
            // The second tap on the now owned hat 4 costs nothing: 50 gems less its 50 leaves 0,
            // not less.
            Click(skin + "4/upgrade_buy_skin_4");
            Click(skin + "4/upgrade_buy_skin_4");
            // The hat string holds one flag per hat, so 1#0#0#1#0#0 marks hats 1 and 4 owned.
            Assert.Equal(new[] { "0", "4", "1#0#0#1#0#0" }, new[] { Kept(Data.gem), Kept(Data.currentHat), Kept(Data.hat) });
            Assert.Equal("", Text(skin + "4/upgrade_buy_skin_4/upgrade_skin_price_txt"));
            Assert.True(Shown(skin + "4/upgrade_skin_tick") && !Shown(skin + "1/upgrade_skin_tick"));
            Click(skin + "1/upgrade_buy_skin_1");
            // Wearing owned hat 1 again spends nothing: gems stay 0 and coins stay 940.
            Assert.Equal(new[] { "0", "940", "1" }, new[] { Kept(Data.gem), Kept(Data.gold), Kept(Data.currentHat) });
        }

        [Fact]
        public void ShopSellsCharactersPotionsAndHatsAndSendsWhoCannotPayToTheMoneyScreens()
        {
            OpenMenu();
            Click("dailypanel/daily_close_button");
            Click("mainpanel/main_shop_button");
            // One frame passes before the state is checked.
            Host.Step();
            Assert.IsType<ShopState>(DoodleGameUIManager.Instance.CurrentState);
            string character = Shop + "shop_character_scroll/shop_item", item = Shop + "shop_items_scroll/shop_item", hat = Shop + "shop_skin_scroll/shop_item";
            // The first shop character costs 150000 coins and the second 650 gems.
            Assert.Equal(new[] { "Joker King", "Mr.Trump", "150000", "650" }, new[] { "1/shop_goods2_txt", "2/shop_goods2_txt", "1/buy_character_1/shop_item2_price_txt", "2/buy_character_2/shop_item2_price_txt" }.Select(l => Text(character + l)));

            // Joker King's coins are short: the coin shop opens over the shop
            Click(character + "1/buy_character_1");
            Assert.IsType<CoinState>(DoodleGameUIManager.Instance.CurrentState);
            Click("coinpanel/coin_buy_close");
            // 650 gems is exactly the price, so gems end at 0 and character 3 becomes current.
            Profile.addGem(650);
            Click(character + "2/buy_character_2");
            Assert.Equal(new[] { "0", "3" }, new[] { Kept(Data.gem), Kept(Data.currentCharacter) });
            Assert.False(Shown(character + "2/buy_character_2"));
            Click(character + "1/shop_character_info_1");
            UIWidget info = GameObject.Find(Anchor + character + "1/character_info_root").GetComponent<UIWidget>();
            // The info panel shows at once with alpha 1 and reaches full scale within 0.3 seconds.
            Assert.Equal(1f, info.alpha);
            Host.Run(0.3f);
            Assert.Equal(Vector3.one, info.transform.localScale);

            // the first potion of the day costs 100 coins, the next ones 10 gems; without them the diamond shop opens
            Click(Shop + "shop_items/shop_items_buy_button");
            // Before any purchase, items 1 and 2 cost 130 and items 3 and 4 cost 100; the counters
            // show 3 health and 0 attack potions.
            Assert.Equal(new[] { "130", "130", "100", "100" }, Enumerable.Range(1, 4).Select(i => Text(item + i + "/buy_item_" + i + "/shop_goodbuy_txt")));
            Assert.Equal(new[] { "3", "0" }, new[] { Text(Shop + "heallth/health_number_txt"), Text(Shop + "attack/attack_number_txt") });
            // The first potion today costs 100 coins: 1000 - 100 leaves 900, and 3 + 1 gives 4
            // health potions; the next one costs 10 gems.
            Click(item + "3/buy_item_3");
            Assert.Equal(new[] { "900", "4" }, new[] { Kept(Data.gold), Kept(Data.healthPotion) });
            Assert.Equal("4", Text(Shop + "heallth/health_number_txt"));
            Assert.Equal("10", Text(item + "3/buy_item_3/shop_goodbuy_txt"));
            // With 0 gems the tap opens the diamond screen and buys nothing.
            Click(item + "3/buy_item_3");
            Assert.IsType<DiamondState>(DoodleGameUIManager.Instance.CurrentState);
            Assert.Equal("4", Kept(Data.healthPotion));
            Click("diamondpanel/Diamond_diamond_buy_close");
            // 140 gems pay item 3 for 10 and item 1 for 130, leaving 0. Item 1 makes health
            // potions infinite, so its counter reads infinite and both buttons hide.
            Profile.addGem(140);
            Click(item + "3/buy_item_3");
            Click(item + "1/buy_item_1");
            Assert.Equal(new[] { "900", "0", "5", "1" }, new[] { Kept(Data.gold), Kept(Data.gem), Kept(Data.healthPotion), Kept(Data.healthPotionInfinite) });
            Assert.Equal("infinite", Text(Shop + "heallth/health_number_txt"));
            Assert.False(Shown(item + "1/buy_item_1") || Shown(item + "3/buy_item_3"));

            // on another day the first potion costs coins again
            Profile.setInt(Data.shopPotionDay, DateTime.Now.Day % 28 + 1);
            // Leaving and reopening the shop redraws its prices for the new day.
            Click(Shop + "back_button");
            Click("mainpanel/main_shop_button");
            Assert.Equal("100", Text(item + "4/buy_item_4/shop_goodbuy_txt"));

            // a hat for coins is worn at once; its info pops up
            Click(Shop + "shop_skin/shop_skin_buy_button");
            Host.Step();
            // Hat 1 is owned and has no buy button; hat 2 costs 1200 coins.
            Assert.Equal(new[] { "1200", "3000", "50", "130", "300" }, Enumerable.Range(2, 5).Select(i => Text(hat + i + "/buy_skin_" + i + "/shop_item2_price_txt")));
            Assert.False(Shown(hat + "1/buy_skin_1"));
            // 900 coins are short of 1200, so the coin screen opens.
            Click(hat + "2/buy_skin_2");
            Assert.IsType<CoinState>(DoodleGameUIManager.Instance.CurrentState);
            Click("coinpanel/coin_buy_close");
            Click(hat + "1/shop_skin_info_1");
            Assert.Equal(1f, GameObject.Find(Anchor + hat + "1/skin_info_root").GetComponent<UIWidget>().alpha);
            Profile.addGold(300);
            // 900 + 300 gives 1200, exactly hat 2's price. Coins end at 0, hat 2 is worn, and the
            // hat string now marks hats 1 and 2 owned.
            Click(hat + "2/buy_skin_2");
            Assert.Equal(new[] { "0", "2", "1#1#0#0#0#0" }, new[] { Kept(Data.gold), Kept(Data.currentHat), Kept(Data.hat) });
            Assert.False(Shown(hat + "2/buy_skin_2"));
        }
    }
}
