/*
 * Runs a seven-day login reward panel and a gem shop panel. DailyUI keeps three values stored in
 * GameAttribute: the start time of the current day, the day number (1 to 7) and whether today's
 * reward was claimed. OnGetServerTime or checkDaily advance or reset these when one or more whole
 * days have passed. init must run before refresh, because refresh reads the arrays and objects
 * that init binds; pressDaily pays out the pressed day's reward and then redraws. DiamondUI fills
 * the shop labels from shop rows 16 to 21 and turns a button name into a pack number for buying.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using jalriNor.Excel;
using jalriNor.Unity;

/// <summary>
/// Panel controllers derive from this and implement init; DailyUI binds its scene objects there,
/// while DiamondUI leaves it empty.
/// </summary>
public abstract class BaseUI
{
    public abstract void init();
}

public class DailyUI : BaseUI
{
    /// <summary>
    /// Each of these five arrays gets seven entries in init, with index i belonging to day i+1;
    /// ticks mark claimed days and gray_bgs dim days not yet reached.
    /// </summary>
    public GameObject[] ticks;
    public GameObject[] gray_bgs;
    public UILabel[] number_texts;
    public UILabel[] count_texts;
    public GameObject[] daily_day_root;
    /// <summary>
    /// Seconds in a day for OnGetServerTime, where any gap from 86400 to 172799 counts as exactly
    /// one day.
    /// </summary>
    public static long ONE_DAY = 86400;
    /// <summary>
    /// Gold paid for day d is rewards2[d-1], so day 4 pays 270; refresh and pressDaily both index
    /// it this way.
    /// </summary>
    public static int[] rewards2 = new int[] { 180, 210, 240, 270, 300, 350, 400 };

    /// <summary>
    /// Highlight frame that refresh moves onto the current day's slot by changing its anchor
    /// container.
    /// </summary>
    public UIAnchor daily_kk;

    public void addListener()
    {
        // Each call adds one more handler to the event, so calling this twice makes every
        // server-time event run the check twice.
        UnityHandler.Instance.onGetServerTime += new UnityHandler.OnGetServerTime(OnGetServerTime);
    }

    /// <summary>
    /// Reloads the stored streak and compares it with the server time: exactly one whole day later
    /// moves to the next day, more than one restarts at day 1, and less than a day leaves
    /// everything as it is.
    /// </summary>
    public void OnGetServerTime(long time)
    {
        firstCheck = true;
        dailyTime = SingletonObject<GameAttribute>.instance.getLong(GameAttribute.DataType.dailyTime);
        dailyDay = SingletonObject<GameAttribute>.instance.getInt(GameAttribute.DataType.dailyDay);
        dailyIsReceived = SingletonObject<GameAttribute>.instance.getInt(GameAttribute.DataType.dailyIsReceived);

        // Integer division truncates, so a gap of 100000 gives 1 and 200000 gives 2; a gap under a
        // day, including a small negative one, gives 0 and matches neither branch.
        long divided = (time - dailyTime) / ONE_DAY;

        if (divided == 1)
        {
            // The new day is counted from this moment, so the next step needs another full day
            // after now rather than after the old timestamp.
            dailyTime = time;
            SingletonObject<GameAttribute>.instance.setLong(GameAttribute.DataType.dailyTime, dailyTime);

            dailyDay++;
            // After day 7 the cycle wraps to day 1 and dailyPeriodicCount becomes 1; while it
            // stays 1, refresh and pressDaily treat days 2 and 7 as plain gold days.
            if (dailyDay > 7)
            {
                SingletonObject<GameAttribute>.instance.setInt(GameAttribute.DataType.dailyPeriodicCount,1);
                dailyDay = 1;
            }

            SingletonObject<GameAttribute>.instance.setInt(GameAttribute.DataType.dailyDay, dailyDay);
            // Today's reward becomes claimable again: 0 means unclaimed, 1 means claimed.
            dailyIsReceived = 0;
            SingletonObject<GameAttribute>.instance.setInt(GameAttribute.DataType.dailyIsReceived, dailyIsReceived);
            refresh();
        }
        else if (divided > 1)
        {
            // A missed-day reset still counts the first cycle as finished, but only if day 7 had
            // been reached and claimed before the gap.
            if (dailyIsReceived == 1 && dailyDay == 7)
            {
                SingletonObject<GameAttribute>.instance.setInt(GameAttribute.DataType.dailyPeriodicCount, 1);
            }

            dailyTime = time;
            SingletonObject<GameAttribute>.instance.setLong(GameAttribute.DataType.dailyTime, dailyTime);

            dailyDay = 1;
            SingletonObject<GameAttribute>.instance.setInt(GameAttribute.DataType.dailyDay, dailyDay);
            dailyIsReceived = 0;
            SingletonObject<GameAttribute>.instance.setInt(GameAttribute.DataType.dailyIsReceived, dailyIsReceived);
            refresh();
        }

        // In this class canShowDaily is only ever set to true. The first server-time reply enables
        // the daily entry and opens the daily panel by itself when the player is on the main
        // screen, not loading, and has not claimed today.
        if (!UIManagerForMain.canShowDaily)
        {
            UIManagerForMain.canShowDaily = true;
            UIManagerForMain.instance.refreshDaily(true);

            if (DoodleGameUIManager.Instance.CurrentState is MainState && !UIManagerForMain.instance.isInLoading && dailyIsReceived == 0)
                DoodleGameUIManager.Instance.Next(DoodleGameUIManager.STATE_DAILY);
        }
    }

    /// <summary>
    /// Local-clock form of the same day check, measuring the gap in DateTime ticks from
    /// DateTime.UtcNow. It always enables canShowDaily, and when several days were missed it resets
    /// without touching dailyPeriodicCount.
    /// </summary>
    public void checkDaily()
    {
        UIManagerForMain.canShowDaily = true;

        firstCheck = true;
        dailyTime = SingletonObject<GameAttribute>.instance.getLong(GameAttribute.DataType.dailyTime);
        dailyDay = SingletonObject<GameAttribute>.instance.getInt(GameAttribute.DataType.dailyDay);
        dailyIsReceived = SingletonObject<GameAttribute>.instance.getInt(GameAttribute.DataType.dailyIsReceived);

        // dailyTime is read here as a tick count; TimeSpan.Days truncates, so 1.9 days gives 1 and
        // 2.0 days gives 2.
        ts = new TimeSpan(DateTime.UtcNow.Ticks - dailyTime);

        if (ts.Days == 1)
        {
            dailyTime = DateTime.UtcNow.Ticks;
            SingletonObject<GameAttribute>.instance.setLong(GameAttribute.DataType.dailyTime, dailyTime);

            dailyDay++;
            if (dailyDay > 7)
            {
                SingletonObject<GameAttribute>.instance.setInt(GameAttribute.DataType.dailyPeriodicCount, 1);
                dailyDay = 1;
            }

            SingletonObject<GameAttribute>.instance.setInt(GameAttribute.DataType.dailyDay, dailyDay);
            dailyIsReceived = 0;
            SingletonObject<GameAttribute>.instance.setInt(GameAttribute.DataType.dailyIsReceived, dailyIsReceived);
            refresh();
        }
        else if (ts.Days > 1)
        {
            dailyTime = DateTime.UtcNow.Ticks;
            SingletonObject<GameAttribute>.instance.setLong(GameAttribute.DataType.dailyTime, dailyTime);

            dailyDay = 1;
            SingletonObject<GameAttribute>.instance.setInt(GameAttribute.DataType.dailyDay, dailyDay);
            dailyIsReceived = 0;
            SingletonObject<GameAttribute>.instance.setInt(GameAttribute.DataType.dailyIsReceived, dailyIsReceived);
            refresh();
        }
    }

    /// <summary>
    /// Set by either day check; inDaily reads it to run checkDaily only when no check has happened
    /// yet.
    /// </summary>
    bool firstCheck = false;
    long dailyTime;
    int dailyDay;
    int dailyIsReceived;

    /// <summary>
    /// Binds every slot by its absolute scene path. GameObject.Find returns only active objects, so
    /// the daily panel must be active at this point, and a missing label path throws at
    /// GetComponent.
    /// </summary>
    public override void init()
    {
        ticks = new GameObject[7];
        gray_bgs = new GameObject[7];
        number_texts = new UILabel[7];
        count_texts = new UILabel[7];
        daily_day_root = new GameObject[7];
        for (int i = 0; i < ticks.Length; i++)
        {
            daily_day_root[i] = GameObject.Find("UI Root/Camera/Anchor/dailypanel/daily_day" + (i + 1));
            ticks[i] = GameObject.Find("UI Root/Camera/Anchor/dailypanel/daily_day" + (i + 1) + "/daily_achived_bg");
            gray_bgs[i] = GameObject.Find("UI Root/Camera/Anchor/dailypanel/daily_day" + (i + 1) + "/daily_gray_bg");
            number_texts[i] = GameObject.Find("UI Root/Camera/Anchor/dailypanel/daily_day" + (i + 1) + "/daily_day" + (i + 1) + "_txt").GetComponent<UILabel>();
            count_texts[i] = GameObject.Find("UI Root/Camera/Anchor/dailypanel/daily_day" + (i + 1) + "/daily_day" + (i + 1) + "_count_txt").GetComponent<UILabel>();
        }

        // The two alternative icons on days 2 and 7: refresh shows item_1 for the first-cycle
        // special reward and item_2 together with a gold count.
        day2_reward_icon_1 = GameObject.Find("UI Root/Camera/Anchor/dailypanel/daily_day2/daily_day2_item_1");
        day2_reward_icon_2 = GameObject.Find("UI Root/Camera/Anchor/dailypanel/daily_day2/daily_day2_item_2");
        day7_reward_icon1 = GameObject.Find("UI Root/Camera/Anchor/dailypanel/daily_day7/daily_day7_item_1");
        day7_reward_icon2 = GameObject.Find("UI Root/Camera/Anchor/dailypanel/daily_day7/daily_day7_item_2");

        daily_kk = GameObject.Find("UI Root/Camera/Anchor/dailypanel/daily_day1/daily_kk_bg").GetComponent<UIAnchor>();
    }

    GameObject day2_reward_icon_1;
    GameObject day2_reward_icon_2;
    GameObject day7_reward_icon1;
    GameObject day7_reward_icon2;

    /// <summary>
    /// Redraws all seven slots from dailyDay and dailyIsReceived. Earlier days show as claimed. The
    /// current day shows its tick once claimed and the highlight frame while unclaimed. Later days
    /// are grayed.
    /// </summary>
    void refresh()
    {
        int dailyPeriodicCount = SingletonObject<GameAttribute>.instance.getInt(GameAttribute.DataType.dailyPeriodicCount);

        // i is the 1-based day, and every array is indexed with i - 1.
        for (int i = 1; i <= ticks.Length; i++)
        {
            if (i < dailyDay)
            {
                ticks[i - 1].SetActiveRecursively(true);
                number_texts[i - 1].color = Color.black;
                count_texts[i - 1].color = Color.black;
                gray_bgs[i - 1].SetActiveRecursively(false);
            }
            else if (i == dailyDay)
            {
                ticks[i - 1].SetActiveRecursively(dailyIsReceived == 1);
                daily_kk.gameObject.SetActiveRecursively(dailyIsReceived == 0);
                // Re-anchoring makes the highlight follow the current day, so dailyDay 3 attaches
                // it to daily_day3.
                daily_kk.container = daily_day_root[i - 1];
                number_texts[i - 1].color = Color.black;
                count_texts[i - 1].color = Color.black;
                gray_bgs[i - 1].SetActiveRecursively(false);
            }
            else
            {
                ticks[i - 1].SetActiveRecursively(false);
                number_texts[i - 1].color = Color.gray;
                count_texts[i - 1].color = Color.gray;
                gray_bgs[i - 1].SetActiveRecursively(true);
            }

            // All four icon objects are toggled on every pass of the loop, so the final pass (day
            // 7) decides their state. In the first cycle, day 2 shows potions and day 7 shows the
            // hat or gold; every other case shows rewards2 gold.
            if (dailyPeriodicCount == 0 && (i == 2 || i == 7))
            {
                day2_reward_icon_1.SetActiveRecursively(true);
                day2_reward_icon_2.SetActiveRecursively(false);
                day7_reward_icon1.SetActiveRecursively(true);
                day7_reward_icon2.SetActiveRecursively(false);

                if (i == 2)
                {
                    // Matches the five attack potions that pressDaily grants on day 2 of the first
                    // cycle.
                    count_texts[i - 1].text = "X 5";
                }
                else if (dailyIsReceived == 0)
                {
                    // hats[2] equal to 1 means the day-7 hat is already owned, so the slot shows
                    // gold, rewards2[6] = 400.
                    if (SingletonObject<GameAttribute>.instance.hats[2] == 1)
                    {
                        day7_reward_icon1.SetActiveRecursively(false);
                        day7_reward_icon2.SetActiveRecursively(true);
                        count_texts[i - 1].text = "X " + rewards2[i - 1];
                    }
                    else
                    {
                        count_texts[i - 1].text = "X 1";
                    }
                }
                else if (SingletonObject<GameAttribute>.instance.hats[2] == 1 && SingletonObject<GameAttribute>.instance.getInt(GameAttribute.DataType.dailyHatGet) == 0)
                {
                    // After claiming, gold stays shown only if the hat was owned before and not
                    // won through this reward, which dailyHatGet records; a hat won here keeps
                    // showing X 1.
                    day7_reward_icon1.SetActiveRecursively(false);
                    day7_reward_icon2.SetActiveRecursively(true);
                    count_texts[i - 1].text = "X " + rewards2[i - 1];
                }
                else
                {
                    count_texts[i - 1].text = "X 1";
                }
            }
            else
            {
                day2_reward_icon_1.SetActiveRecursively(false);
                day2_reward_icon_2.SetActiveRecursively(true);
                day7_reward_icon1.SetActiveRecursively(false);
                day7_reward_icon2.SetActiveRecursively(true);
                count_texts[i - 1].text = "X " + rewards2[i - 1];
            }
        }
    }

    /// <summary>
    /// Runs when the panel opens. On a Windows player with no check done yet it falls back to the
    /// local clock, then redraws.
    /// </summary>
    internal void inDaily()
    {
        if (!firstCheck && Application.platform == RuntimePlatform.WindowsPlayer)
        {
            checkDaily();
        }
        refresh();
    }

    /// <summary>
    /// The characters after the first nine of p are the day number, so "daily_day5" gives 5, and
    /// int.Parse throws on non-digits. Only the current, unclaimed day pays out; any other press
    /// does nothing.
    /// </summary>
    internal void pressDaily(string p)
    {
        string num = p.Substring(9);
        int day = int.Parse(num);

        int p7 = SingletonObject<GameAttribute>.instance.getInt(GameAttribute.DataType.dailyPeriodicCount);

        if (day == dailyDay && dailyIsReceived == 0)
        {
            if (p7 == 0)
            {
                if (day == 2)
                {
                    SingletonObject<GameAttribute>.instance.addPotion(GameAttribute.PotionType.attack, 5);
                }
                else if (day == 7)
                {

                    int[] hats = SingletonObject<GameAttribute>.instance.hats;
                    // If the hat is already owned, day 7 pays gold instead of a second copy.
                    if (hats[2] == 1)
                    {
                        GameObject button = GameObject.Find("UI Root/Camera/Anchor/dailypanel/daily_day" + day);
                        SingletonObject<UIActionManger>.instance.StartCoinAction(6, button.transform.position, SingletonObject<UIManagerForMain>.instance.coin_position);
                        SingletonObject<GameAttribute>.instance.addGold(rewards2[day - 1]);
                        SingletonObject<SoundManager>.instance.PlayingSound("BuyCoin");
                    }
                    else
                    {
                        // Grants the hat, saves the hat list, equips it as hat 3 and sets
                        // dailyHatGet so refresh keeps showing the hat for this claim.
                        hats[2] = 1;
                        SingletonObject<GameAttribute>.instance.saveHats();
                        SingletonObject<GameAttribute>.instance.setInt(GameAttribute.DataType.currentHat, 3);
                        SingletonObject<GameAttribute>.instance.setInt(GameAttribute.DataType.dailyHatGet, 1);
                    }
                }
                else
                {
                    GameObject button = GameObject.Find("UI Root/Camera/Anchor/dailypanel/daily_day" + day);
                    SingletonObject<UIActionManger>.instance.StartCoinAction(6, button.transform.position, SingletonObject<UIManagerForMain>.instance.coin_position);
                    // Gold comes from rewards2 by the 1-based day, so day 5 adds 300.
                    SingletonObject<GameAttribute>.instance.addGold(rewards2[day - 1]);
                    SingletonObject<SoundManager>.instance.PlayingSound("BuyCoin");
                }
            }
            else
            {
                GameObject button = GameObject.Find("UI Root/Camera/Anchor/dailypanel/daily_day" + day);
                SingletonObject<UIActionManger>.instance.StartCoinAction(6, button.transform.position, SingletonObject<UIManagerForMain>.instance.coin_position);
                SingletonObject<GameAttribute>.instance.addGold(rewards2[day - 1]);
                SingletonObject<SoundManager>.instance.PlayingSound("BuyCoin");
            }
            // The claim is stored before leaving the panel, so a second press fails the unclaimed
            // check above.
            dailyIsReceived = 1;
            SingletonObject<GameAttribute>.instance.setInt(GameAttribute.DataType.dailyIsReceived, dailyIsReceived);
            DoodlePlatform.dailyGet();
            DoodleGameUIManager.Instance.Last();
            refresh();
        }
    }

    TimeSpan ts;
}

/// <summary>
/// Static helpers for the gem shop panel; init has nothing to bind.
/// </summary>
public class DiamondUI : BaseUI
{
    /// <summary>
    /// Display prices for the six packs, written as "$" plus the value, so 1.99f shows as $1.99.
    /// </summary>
    private static float[] prices = new float[] { 1.99f, 4.99f, 9.99f, 19.99f, 49.99f, 99.99f };

    public override void init()
    {

    }

    /// <summary>
    /// Turns a button name into a 1-based pack number n. A name starting with Diamond_diamondbuy_
    /// uses everything after those 19 characters; any other name uses the single character at
    /// position 15. Pack n reads shop row 15 + n, so Diamond_diamondbuy_3 uses row 18 and purchase
    /// index 2.
    /// </summary>
    public static void buy(string button_name)
    {
        List<Shop> shops = Model.Instance.getShops();

        string num = null;
        if (System.Text.RegularExpressions.Regex.IsMatch(button_name, "Diamond_diamondbuy_[1-9]*"))
        {
            num = button_name.Substring(19);
        }
        else
        {
            num = button_name.Substring(15,1);
        }
        // In debug builds gems are added directly, with a fly animation unless the device is very
        // low-end; the Android purchase below still runs.
        if (GameAttribute.isDebug)
        {
            SingletonObject<GameAttribute>.instance.addGem(shops[15 + int.Parse(num)].count);
            if (!SysInfoManager.IsSysLevelVeryLow)
            {
                GameObject gem = GameObject.Find("UI Root/Camera/Anchor/diamondpanel/Diamond_diamondbuy_" + int.Parse(num));
                GameObject gemIcon = GameObject.Find("UI Root/Camera/Anchor/diamondpanel/Diamond_icon/Diamond_money2_icon ");
                // The number of animated gems is twice the pack number, so pack 3 animates 6.
                SingletonObject<UIActionManger>.instance.StartGemAction(int.Parse(num)*2, gem.transform.position, gemIcon.transform.position);
                SingletonObject<SoundManager>.instance.PlayingSound("BuyGem");
            }
        }

        if (Application.platform == RuntimePlatform.Android)
        {
            // The platform purchase takes a 0-based pack index.
            DoodlePlatform.Purchase(int.Parse(num) - 1);
        }
    }

    /// <summary>
    /// Fills the six pack rows with counts from shop rows 16 to 21 and with the prices array; the
    /// money counters are refreshed only when the level type is not main.
    /// </summary>
    public static void inDiamond()
    {
        List<Shop> shops = Model.Instance.getShops();

        for (int i = 0; i < 6; i++)
        {
            GameObject.Find("UI Root/Camera/Anchor/diamondpanel/Diamond_diamondbuy_" + (i + 1) + "/Diamond_coin" + (i + 1) + "_buy_number_txt").GetComponent<UILabel>().text = "X" + shops[16 + i].count;
            GameObject.Find("UI Root/Camera/Anchor/diamondpanel/Diamond_diamondbuy_" + (i + 1) + "/Diamond_diamond" + (i + 1) + "_price_button_txt").GetComponent<UILabel>().text = "$" + prices[i];
        }
        if (SingletonObject<LevelTag>.instance.lType != LevelTag.LTYPE.main) refreshMoney();
    }

    /// <summary>
    /// Writes the current gold and gem totals from GameAttribute into the shop header labels.
    /// </summary>
    public static void refreshMoney()
    {
        GameObject.Find("UI Root/Camera/Anchor/diamondpanel/Diamond_icon/Diamond_money1_number_txt").GetComponent<UILabel>().text = SingletonObject<GameAttribute>.instance.getInt(GameAttribute.DataType.gold) + string.Empty;
        GameObject.Find("UI Root/Camera/Anchor/diamondpanel/Diamond_icon/Diamond_money2_number_txt ").GetComponent<UILabel>().text = SingletonObject<GameAttribute>.instance.getInt(GameAttribute.DataType.gem) + string.Empty;
    }
}
