/*
 * Keeps the player's saved game state (currency, energy, potions, characters, hats, level
 * progress, timers and switches) in an in-memory Hashtable mirrored row by row to a SQLite table
 * of typed string values. Awake builds it in a fixed order: tuning parameters are read first, the
 * save table is created and seeded on first launch from those parameters, then every row is loaded
 * and the JSON or '#'-joined strings are parsed into the typed arrays. Each setter updates memory
 * and writes the row straight back, so gameplay code reads and writes through the
 * getInt/getLong/getString and setInt/setLong/setString family. Gem and gold gains also start
 * coroutines that step the on-screen counters toward the new total.
 */
using UnityEngine;
using System.Collections;

using LitJson;
using System.Collections.Generic;
using jalriNor.Unity;
using jalriNor.Excel;
using jalriNor.Cs;

using Evtador.Data;
public class GameAttribute : SingletonObject<GameAttribute>
{
    /// <summary>
    /// this variables is only for debug
    /// it should be false in formal version
    /// </summary>
    [HideInInspector]
    public static bool isDebug = false;
    [HideInInspector]
    public bool isShow = false;


    /// <summary>
    /// Mario constant define
    /// </summary>
    public enum DataType
    {
        gold        = 0,    // coin
        gem         = 1,    // gem
        energy      = 2,    // energy
        energyTime  = 3,    // get energy time
        atkPotion   = 4,    // attack potion count
        atkPotionInfinite=5,   // attack potion infinite
        healthPotion= 6,    // health potion count
        healthPotionInfinite = 7,// health potion infinite
        character   = 8,    // characters    
        hat         = 9,    // hat
        currentCharacter   = 10,   // current character
        currentHat  = 11,   // current hat
        levels      = 12,   // normal level data   
        bossLevels  = 13,   // boss level data
        fastTime    = 14,   // fast token
        fastLock    = 15,   // fast one time lock
        isShowLTO   = 16,   // whether show LTO
        LTOTime     = 17,   // LTO Time
        pageReward  = 18,   // page reward data
        soundSwitch = 19,   // sound switch data
        musicSwitch = 20,   // music switch data
        tutorial    = 21,   // tutorial status
        dailyTime   = 22,   // daily reward
        dailyDay    = 23,   // current day
        dailyPeriodicCount = 24,   // weekly reward
        dailyIsReceived = 25,      // is daily reward received
        isNeedRate  = 26,          // is need rate
        moreGameRed = 27,          // is need red point in moregame botton
        shopPotionDay = 28,        // this day is buy potion?
        shopAttackBuyTick = 29,    // this day attack potion already buy count
        shopHealthBuyTick = 30,    // this day health potion already buy count
        isNeedShowLTO = 31,        // is need LTO
        fastCount = 32,            // today fast level count
        jumpSecndCount = 33,       // today jump second level count
        dailyHatGet= 34,
    }

    /// <summary>
    /// cost type for consume logging
    /// </summary>
    public enum costType
    {
        Upgrade,
        Hat,
        HP,
        ATK,
        Joker,
        Trump,
        Coins,
        Energy,
        Relive,
        HP_max,
        ATK_max,
        Unlock,
        SpeedCharacter,
        RubyCharacter,
        Refill,
        AttackRefill
    }

    /// <summary>
    /// mario extra attripute
    /// </summary>
    [HideInInspector]
    public int[] hats;

    /// <summary>
    /// base parm info
    /// </summary>
    private Hashtable baseParam = null;

    /// <summary>
    /// Gem count the counter animation currently shows; addGem resets it to the pre-gain total and
    /// gemAction moves it toward the stored total.
    /// </summary>
    private float oldGem;//gem

    /// <summary>
    /// Gold counterpart of oldGem, driven by addGold and goldAction.
    /// </summary>
    private float oldGold;//gold

    /// <summary>
    /// attribute hashtable
    /// </summary>
    private Hashtable attribute;

    /// <summary>
    /// character count
    /// </summary>
    private static int characterCount = 3;

    /// <summary>
    /// hat count
    /// </summary>
    private static int hatCount = 6;

    /// <summary>
    /// level count
    /// </summary>
    private static int levelCount = 20;

    /// <summary>
    /// boss level count
    /// </summary>
    public static int bossLevelCount = 4;

    /// <summary>
    /// energy cost
    /// </summary>
    public static int energyCost = 5;

    /// <summary>
    /// level page all, only for shop page
    /// for common level is 4 pages, for boss level is 1 page
    /// </summary>
    [HideInInspector]
    public static int levelPageAll = 5;

    /// <summary>
    /// Index i holds the character with id i + 1; addExp, levelUpCost and levelUp all convert their
    /// 1-based character number by subtracting one.
    /// </summary>
    public Evtador.Data.CharacterData[] characters;


    /// <summary>
    /// for common level, includes level info(stage, level) and level result info(unlock or passed）
    /// </summary>
    public Evtador.Data.LevelData[] levels;      


    /// <summary>
    ///  for boss level, includes level info(stage, level) and level result info(unlock or passed）
    /// </summary>
    public Evtador.Data.LevelData[] bossLevels;   


    /// <summary>
    /// current level data include common level and boss level
    /// </summary>
    public Evtador.Data.LevelData currentLevel;   

    /// <summary>
    /// is current level boss
    /// </summary>
    [HideInInspector]
    public bool isCurrentBoss = false;


    /// <summary>
    /// page reward
    /// </summary>
    public Evtador.Data.PageRewardData[] pageRewards;


    /// <summary>
    /// Requests an ad only while no fullscreen ad is already showing.
    /// </summary>
    public static void showAd()
    {
        if (!DoodlePlatform.IsFullScreenShowing())
        {
            DoodlePlatform.ShowAds();
        }        
    }

    [HideInInspector]
    public int energySave
    {
        get
        {
            // Convert.ToInt32 accepts whatever numeric type the parameter was stored as, unlike
            // the direct unboxing in getBaseParam.
            return System.Convert.ToInt32(baseParam["energySave"]);
        }
    }

    [HideInInspector]
    public int energyRecover
    {
        get
        {
            return System.Convert.ToInt32(baseParam["energyRecover"]);
        }
    }

    /// <summary>
    /// Returns -1 when the id is absent, which the first-launch seeding would then store as a
    /// starting value; a present value is unboxed directly, so it must have been stored as a float.
    /// </summary>
    public float getBaseParam(string id)
    {
        if (baseParam.ContainsKey(id))
        {
            return (float)baseParam[id];
        }
        return -1.0f;
    }


    public void Awake()
    {
        // The order below matters: seeding in initDataBase reads baseParam, initAttribute needs
        // the table to exist, and refreshCurrentLevelData needs the level arrays that
        // initAttribute fills.
        base.Awake();
        Debuger.EnableLog = true;
        initBaseParam();
        initDataBase();
        initAttribute();
        refreshCurrentLevelData();
		
        refreshTitle();
        
    }

    private void refreshTitle()
    {
        // The gem and gold header is refreshed only in the main-type level.
        if (SingletonObject<LevelTag>.instance.lType == LevelTag.LTYPE.main)
        {
            SingletonObject<UIManagerForMain>.instance.refreshGem(getInt(DataType.gem));
            SingletonObject<UIManagerForMain>.instance.refreshGold(getInt(DataType.gold));
        }
    }

	public void OnLevelWasLoaded(int level)
	{
        // Only the object registered as the singleton refreshes the header, so extra copies loaded
        // with a scene do nothing here.
        if (SingletonObject<GameAttribute>.instance != this)
        {
            return;
        }
        refreshTitle();
	}

    /// <summary>
    /// add some gem
    /// </summary>
    /// <param name="count">count</param>
    public void addGem(int count)
    {
        // Zero and negative amounts are ignored, so this can never lower the balance.
        if (count <= 0)
        {
            return;
        }
        int gem = getInt(DataType.gem);

        // The animation starts from the total before this gain; a second gain during an animation
        // restarts it from that newer stored total rather than from the value on screen.
        oldGem = gem;

        gem += count;
        setInt(DataType.gem, gem);
        // On very low-spec devices the money display is refreshed at once instead of animated.
        if (SysInfoManager.IsSysLevelVeryLow)
        {
            DiamondUI.refreshMoney();
        }
        else
        {
            // Stopping by name first keeps a single gemAction running at a time.
            StopCoroutine("gemAction");
            StartCoroutine("gemAction");
        }

    }

    /// <summary>
    /// Waits one second, then every 0.1 s moves the shown value halfway to the stored total and
    /// snaps once within 0.1; from 100 to 140 the gap halves 40, 20, 10 ... and after nine steps is
    /// 0.078, so it snaps about 1.9 s after the gain.
    /// </summary>
    private IEnumerator gemAction()
    {
        float time = 1.0f;
        while (time > 0.0f)
        {
            time -= Time.deltaTime;
            yield return null;
        }
        // The target is read once, so a gain made later in the same run is only reached when
        // addGem restarts the coroutine.
        float currentGem = getInt(DataType.gem);
        while (currentGem > oldGem)
        {
            time = 0.1f;
            while (time > 0.0f)
            {
                time -= Time.deltaTime;
                yield return null;
            }
            oldGem = Mathf.Lerp(oldGem, currentGem, 0.5f);
            if (currentGem - oldGem < 0.1)
            {
                oldGem = currentGem;
            }

            // Only the UI of the current level type is updated; in other level types the value
            // moves silently.
            if (SingletonObject<LevelTag>.instance.lType == LevelTag.LTYPE.main)
            {
                SingletonObject<UIManagerForMain>.instance.refreshGem((int)oldGem);
            }
            else if (SingletonObject<LevelTag>.instance.lType == LevelTag.LTYPE.fast)
            {
                SingletonObject<UIMangerForFast>.instance.refreshShopGem((int)oldGem);
            }
            else if (SingletonObject<LevelTag>.instance.lType == LevelTag.LTYPE.story)
            {
                SingletonObject<UIManager>.instance.refreshShopGem((int)oldGem);
            }
        }
    }

    /// <summary>
    /// check and cost gem
    /// </summary>
    /// <param name="count">gem count</param>
    /// <returns>is success</returns>
    public bool costGem(int count, costType type)
    {
        // Negative amounts fail; zero succeeds and is still logged as a consumption.
        if (count < 0)
        {
            return false;
        }
        int gem = getInt(DataType.gem);
        // Nothing is deducted when the balance is short, so a false result leaves the state
        // unchanged.
        if (gem < count)
        {
            return false;
        }
        gem -= count;
        setInt(DataType.gem, gem);
        // The header refresh here is keyed on the scene name, while costGold keys it on the level
        // type.
        if (Application.loadedLevelName.CompareTo("MainUI") == 0)
        {

            SingletonObject<UIManagerForMain>.instance.refreshGem(gem);
        }
        Singleton<FlurryLogger>.Instance.Gem_Consume(type.ToString(), count);
        return true;
    }

    /// <summary>
    /// add gold
    /// </summary>
    /// <param name="count">gold count</param>
    public void addGold(int count)
    {
        // Zero and negative amounts are ignored.
        if (count <= 0)
        {
            return;
        }
        

        int gold = getInt(DataType.gold);

        oldGold = gold;

        gold += count;
        setInt(DataType.gold, gold);
        // Restarting keeps a single goldAction running, as with gems.
        StopCoroutine("goldAction");
        StartCoroutine("goldAction");
    }

    /// <summary>
    /// Same stepping as gemAction, but it returns at once when nothing changed, snaps within 0.2
    /// instead of 0.1, and only updates the display in the MainUI scene.
    /// </summary>
    private IEnumerator goldAction()
    {
        float currentGold = getInt(DataType.gold);
        if (currentGold != oldGold)
        {
            float time = 1.0f;
            while (time > 0.0f)
            {
                time -= Time.deltaTime;
                yield return null;
            }
            while (currentGold > oldGold)
            {
                time = 0.1f;
                while (time > 0.0f)
                {
                    time -= Time.deltaTime;
                    yield return null;
                }
                oldGold = Mathf.Lerp(oldGold, currentGold, 0.5f);
                if (currentGold - oldGold < 0.2)
                {
                    oldGold = currentGold;
                }
                if (Application.loadedLevelName.CompareTo("MainUI") == 0)
                {
                    SingletonObject<UIManagerForMain>.instance.refreshGold((int)oldGold);
                }
            } 
        }
        

    }

    /// <summary>
    /// check and cost gold
    /// </summary>
    /// <param name="count">gold count</param>
    /// <returns>is success</returns>
    public bool costGold(int count, costType type)
    {
        // Negative amounts fail and a short balance deducts nothing; zero succeeds and is logged.
        if (count < 0)
        {
            return false;
        }
        int gold = getInt(DataType.gold);
        if (gold < count)
        {
            return false;
        }
        gold -= count;
        setInt(DataType.gold, gold);
        if (SingletonObject<LevelTag>.instance.lType == LevelTag.LTYPE.main)
        {

            SingletonObject<UIManagerForMain>.instance.refreshGold(gold);
        }
        Singleton<FlurryLogger>.Instance.Coin_Consume(type.ToString(), count);
        return true;
    }

    /// <summary>
    /// add exp
    /// </summary>
    /// <param name="count">exp count</param>
    public void addExp(int whichCharacter, int count)
    {
        // whichCharacter is 1-based (1 to characterCount); other values and negative experience
        // are ignored.
        if (count < 0)
        {
            return;
        }
        if (whichCharacter < 1 || whichCharacter > characterCount)
        {
            return;
        }
        CharacterData character = characters[whichCharacter - 1];
        int exp = character.xp;
        int lv = character.lv;
        exp += count;
        // lvs[lv - 1].exp is the experience needed to leave level lv, so a character at lv ==
        // lvs.Count is at the top and is left untouched.
        List<Level> lvs = Model.Instance.getLvs();
        if (lv == lvs.Count)
        {
            //weird
            return;
        }
        // Carries surplus experience across levels: with needs of 10 and 20 for levels 1 and 2,
        // adding 25 at level 1 with 0 xp gives level 2 with 15 xp.
        while (exp >= lvs[lv - 1].exp)
        {
            exp = exp - lvs[lv - 1].exp;
            lv = lv + 1;
            // On reaching the top level the loop stops and xp is pinned to that level's full
            // requirement instead of keeping the surplus.
            if (lv == lvs.Count)
            {
                exp = lvs[lv - 1].exp;
                break;
            }
        }
        // The array element is changed in place and then the whole character list is written back
        // to the save.
        character.lv = lv;
        character.xp = exp;
        saveCharacter();
    }

    /// <summary>
    /// get level up cost
    /// return -1 means can't upgrade this character
    /// </summary>
    public int levelUpCost()
    {
        // currentCharacter is stored 1-based, hence the minus one.
        int curCharacter = getInt(DataType.currentCharacter);
        CharacterData curCharacterD = characters[curCharacter - 1];
        List<Level> lvs = Model.Instance.getLvs();
        //maxlevel
        
        if (curCharacterD.lv == lvs.Count)
        {
            //weird
            return -1;
        }
        // The price is three per missing experience point: needing 50 with 20 already earned costs
        // (50 - 20) * 3 = 90.
        return (lvs[curCharacterD.lv - 1].exp - curCharacterD.xp) * 3;
    }

    /// <summary>
    /// level up
    /// </summary>
    public void levelUp()
    {
        // This only advances the level and plays the UI action; any price from levelUpCost must be
        // charged by the caller.
        int curCharacter = getInt(DataType.currentCharacter);
        CharacterData curCharacterD = characters[curCharacter - 1];
        List<Level> lvs = Model.Instance.getLvs();
        if (curCharacterD.lv == lvs.Count)
        {
            //weird
            return;
        }
        // The UI receives the current and next level rows before the level number changes.
        SingletonObject<UIManagerForMain>.instance.levelUpAction(lvs[curCharacterD.lv - 1], lvs[curCharacterD.lv]);
        curCharacterD.lv += 1;
        curCharacterD.xp = 0;
        // A character that has just reached the top level gets full xp, as addExp does.
        if (curCharacterD.lv == lvs.Count)
        {
            curCharacterD.xp = lvs[curCharacterD.lv - 1].exp;
        }
        saveCharacter();
    }

    /// <summary>
    /// save characters
    /// </summary>
    public void saveCharacter()
    {
        // The JSON array is built in index order, which setArrayCharacter reads back one to one.
        JsonData characters = new JsonData();
        for (int i = 0; i < characterCount; i++)
        {
            characters.Add(this.characters[i].toJson());
        }
        setString(DataType.character, characters.ToJson());
    }


    /// <summary>
    /// save page reward
    /// </summary>
    public void savePageRewardData()
    {
        JsonData pageRewards = new JsonData();
        // One page reward exists per boss level, so bossLevelCount is also the page reward count.
        for (int i = 0; i < bossLevelCount; i++)
        {
            pageRewards.Add(this.pageRewards[i].toJson());
        }
        setString(DataType.pageReward, pageRewards.ToJson());
    }

    /// <summary>
    /// save level
    /// </summary>
    public void saveLevels(DataType type)
    {
        // Only the normal and boss level types are saved; any other type returns without writing.
        int count = 0;
        Evtador.Data.LevelData[] levelD = null;
        if (type == DataType.bossLevels)
        {
            levelD = bossLevels;
            count = bossLevelCount;
        }
        else if (type == DataType.levels)
        {
            levelD = this.levels;
            count = levelCount;
        }
        else
        {
            return;
        }
        JsonData levels = new JsonData();
        for (int i = 0; i < count; i++)
        {
            levels.Add(levelD[i].toJson());
        }
        setString(type, levels.ToJson());
    }

    /// <summary>
    /// save hats
    /// </summary>
    public void saveHats()
    {
        // Joins the slots with '#', e.g. {1,0,0,0,0,0} becomes "1#0#0#0#0#0", the format
        // setArrayAttribute parses.
        string save = hats[0] + "";
        for (int i = 0; i < hatCount - 1; ++i)
        {
            save = save + "#" + hats[i + 1];
        }
        setString(DataType.hat, save);
    }

    /// <summary>
    /// energy add
    /// times <= 3
    /// </summary>
    /// <param name="count"></param>
    public void addEnergy(int count)
    {
        // A full meter is left untouched, and so is its timer.
        int energy = getInt(DataType.energy);
        if (energy == energySave)
        {
            return;
        }
        // Energy is capped at energySave: with 3 stored, a cap of 5 and 4 added, the result is 5.
        energy = Mathf.Min(energy + count, energySave);
        
        // Every accepted refill resets the regeneration timer to now; refreshEnergy overwrites
        // this afterward to keep leftover time.
        setLong(DataType.energyTime, System.DateTime.Now.ToFileTime());
        setInt(DataType.energy, energy);
		
    }



    public bool useEnergy(int count)
    {
        int energy = getInt(DataType.energy);
        // Exactly one unit is spent per call; requests above one are refused.
        if (energy < count || count > 1)
        {
            return false;
        }
        energy --;
        // When the meter falls from full, the regeneration timer starts at this moment, and the
        // platform call gets 1 as its second argument only in this case.
        if (energy == energySave - 1)
        {
            setLong(DataType.energyTime, System.DateTime.Now.ToFileTime());
			DoodlePlatform.setEnergy(energy, 1);
        }
        else
        {
			DoodlePlatform.setEnergy(energy, 0);
        }
        setInt(DataType.energy, energy);
        return true;
    }

    /// <summary>
    /// refresh energy
    /// </summary>
    public void refreshEnergy()
    {
        // Regeneration only runs while the meter is below energySave.
        int energy = getInt(DataType.energy);
        if (energy == energySave)
        {
            return;
        }
        // FileTime counts 100-ns intervals, so dividing by 10,000,000 gives seconds and by 1800
        // gives whole 30-minute periods; 65 minutes since the timer gives 3900 s and c = 2.
        long longt = System.DateTime.Now.ToFileTime() - getLong(DataType.energyTime);
        longt = longt / 10000000;
        long c = longt / 1800;
        if (c > 0)
        {
            // The old timer is read before addEnergy resets it, so the timer advances only by the
            // whole periods counted and the spare 5 minutes of the example carry into the next
            // period.
            long energyTime = getLong(DataType.energyTime);
            addEnergy((int)c);
            setLong(DataType.energyTime, energyTime + c * 1800 * 10000000);
        }
    }
	
	public void refreshFastTime(){
		// A fastLock of 1 skips the check entirely.
		int fastLockT = getInt(DataType.fastLock);
		if (fastLockT == 1)
		{
			//do not open fast
			return;
		}
		// fastTime holds UtcNow ticks, unlike energyTime which holds local FileTime, so each key
		// must always be written with the same clock.
		System.TimeSpan timeSpanFast = new System.TimeSpan(System.DateTime.UtcNow.Ticks - getLong(DataType.fastTime));
        // After a full day the lock value becomes 2 and the day timer restarts from now.
        if (timeSpanFast.TotalDays >= 1)
        {
            //will not lose one time
            setInt(DataType.fastLock, 2);
            setLong(DataType.fastTime, System.DateTime.UtcNow.Ticks);
        }
	}

    public void refreshLTOTime()
    {
        int isShowLTO = getInt(DataType.isShowLTO);
        // Only an active offer (isShowLTO of 1) can expire.
        if (isShowLTO != 1)
        {
            return;
        }
        System.TimeSpan timeSpanLTO = new System.TimeSpan(System.DateTime.UtcNow.Ticks - getLong(DataType.LTOTime));
        // The offer switches off once more than 48 hours have passed since LTOTime.
        if (timeSpanLTO.TotalHours > 24*2)
        {
            //will not lose one time
            setInt(DataType.isShowLTO, 0);
        }
    }


    public enum PotionType
    {
        attack,
        health
    }
    /// <summary>
    /// use the potion, infinit will not cost
    /// it will return false if potion is not enough
    /// </summary>
    /// <returns></returns>
    public bool usePotion(PotionType type)
    {
        // The potion count and its infinite flag are read here and passed to useP, which decides
        // and decrements.
        switch(type)
        {
            case PotionType.attack:
                return useP(DataType.atkPotion, getInt(DataType.atkPotion), getInt(DataType.atkPotionInfinite));
            case PotionType.health:
                return useP(DataType.healthPotion, getInt(DataType.healthPotion), getInt(DataType.healthPotionInfinite));
            default:
                return false;
        }
    }


    public bool checkPotion(PotionType type)
    {
        switch(type)
        {
            case PotionType.attack:
                // Same test as useP without consuming: at least one potion or the infinite flag
                // set to 1.
                return getInt(DataType.atkPotion) >= 1 || getInt(DataType.atkPotionInfinite) == 1;
            case PotionType.health:
                return getInt(DataType.healthPotion) >= 1 || getInt(DataType.healthPotionInfinite) == 1;
            default:
                return false;
        }
    }

    private bool useP(DataType type, int potionCount, int isInfinite)
    {
        // With the infinite flag set to 1 the use always succeeds and the count is not touched.
        if (isInfinite == 1 )
        {
            //user buy infinite
            return true;
        }
        else
        {
            // A count of zero or below fails without writing anything.
            if (potionCount > 0)
            {
                potionCount--;
                setInt(type, potionCount);
                return true;
            }
            else
            {
                //weird
                return false;
            }
        }
    }

    /// <summary>
    /// add potion, be careful for overlay
    /// </summary>
    /// <param name="type"></param>
    /// <param name="count"></param>
    public void addPotion(PotionType type, int count)
    {
        // The count is added as given, with no cap and no check on its sign.
        switch(type)
        {
            case PotionType.attack:
                int atk = getInt(DataType.atkPotion);
                atk = atk + count;
                setInt(DataType.atkPotion, atk);
                break;
            case PotionType.health:
                int health = getInt(DataType.healthPotion);
                health = health + count;
                setInt(DataType.healthPotion, health);
                break;
        }
    }

    /// <summary>
    /// sound switch
    /// </summary>
    /// <returns></returns>
    public int soundSwitch()
    {
        // Any stored value other than 1 counts as off and becomes 1; the return value is the new
        // state.
        int switchV = getInt(DataType.soundSwitch);
        if (switchV == 1)
        {
            setInt(DataType.soundSwitch, 0);
        }
        else
        {
            setInt(DataType.soundSwitch, 1);
        }
        return switchV == 1 ? 0 : 1;
    }
    /// <summary>
    /// music switch
    /// </summary>
    /// <returns></returns>
    public int musicSwitch()
    {
        // Same toggle as soundSwitch, on the music row.
        int switchV = getInt(DataType.musicSwitch);
        if (switchV == 1)
        {
            setInt(DataType.musicSwitch, 0);
        }
        else
        {
            setInt(DataType.musicSwitch, 1);
        }
        return switchV == 1 ? 0 : 1;
    }

    /// <summary>
    /// init data base
    /// </summary>
    private void initBaseParam()
    {
        // Hashtable.Add throws on a repeated key, so each parameter id must appear once in the
        // Implicit table.
        baseParam = new Hashtable();
        List<Implicit> baseParams = Model.Instance.dataModel.SelectAll<Implicit>();
        if (baseParams != null)
        {
            for (int i = 0; i < baseParams.Count; ++i)
            {
                Implicit bP = baseParams[i];
                baseParam.Add(bP.id, bP.value);
            }
        }
    }

    private void initAttribute()
    {
        attribute = new Hashtable();
        Model.SqliteModel sql = Model.Instance.dataModel;
        // Each row is boxed by its type tag so that getInt, getLong and getString can unbox it
        // directly; a row with any other tag is logged and left out of the table.
        List<MarioAttribute> attributes = sql.SelectAll<MarioAttribute>();
        if (attributes != null)
        {
            for (int i = 0; i < attributes.Count; ++i)
            {
                MarioAttribute att = attributes[i];
                switch (att.type)
                {
                    case "int":
                        attribute.Add(att.id, int.Parse(att.value));
                        break;
                    case "long":
                        attribute.Add(att.id, long.Parse(att.value));
                        break;
                    case "string":
                        attribute.Add(att.id, att.value);
                        break;
                    default:
                        UnityEngine.Debug.LogError("init attribute type error");
                        break;
                }
            }
        }
        // The arrays are allocated before parsing, so if a stored string is not a JSON array their
        // entries stay null.
        characters = new Evtador.Data.CharacterData[characterCount];
        hats = new int[hatCount];
        levels = new Evtador.Data.LevelData[levelCount];
        bossLevels = new Evtador.Data.LevelData[bossLevelCount];
        pageRewards = new Evtador.Data.PageRewardData[bossLevelCount];
        setArrayCharacter(DataType.character, characters);
        setArrayAttribute(DataType.hat, hats);
        setArrayLevel(DataType.levels, levels);
        setArrayLevel(DataType.bossLevels, bossLevels);
        setArrayPageReward(DataType.pageReward, pageRewards);
    }

    private void setArrayAttribute(DataType type, int[] array)
    {
        // The hat string must split into exactly hatCount parts; otherwise every slot keeps the
        // default 0.
        string hatStr = getString(type);                         //设置hats属性
        string[] ids = hatStr.Split('#');
        if (ids.Length == array.Length)
        {
            for (int i = 0; i < array.Length; ++i)
            {
                array[i] = int.Parse(ids[i]);
            }
        }
    }

    private void setArrayCharacter(DataType type, Evtador.Data.CharacterData[] array)
    {
        string characterStr = getString(type);
        JsonData data = JsonMapper.ToObject(characterStr);
        if (data.IsArray)
        {
            // Reads characterCount entries by index, so the stored JSON array must hold at least
            // that many.
            for (int i = 0; i < characterCount; ++i)
            {
                array[i] = new Evtador.Data.CharacterData().init(data[i]);
            }
        }
    }

    private void setArrayLevel(DataType type, Evtador.Data.LevelData[] array)
    {
        string levelStr = getString(type);                         //bossLevel init
        JsonData data = JsonMapper.ToObject(levelStr);
        if (data.IsArray)
        {
            // The array's own length sets how many entries are read, so the same method serves
            // both normal and boss levels.
            for (int i = 0; i < array.Length; ++i)
            {
                array[i] = new Evtador.Data.LevelData().init(data[i]);
            }
        }
    }


    /// <summary>
    /// refresh current page 
    /// </summary>
    public void refreshCurrentLevelData()
    {
        // The last unlocked and not yet passed normal level wins, and any boss level meeting the
        // same test then overrides it.
        currentLevel = null;
        for (int i = 0; i < levels.Length; ++i)
        {
            if (levels[i].isUnlock == 1 && levels[i].isPassed == 0)
            {
                currentLevel = levels[i];
                isCurrentBoss = false;
            }
        }
        for (int i = 0; i < bossLevels.Length; ++i)
        {
            if (bossLevels[i].isUnlock == 1 && bossLevels[i].isPassed == 0)
            {
                currentLevel = bossLevels[i];
                isCurrentBoss = true;
            }
        }
        // With every level passed (or nothing unlocked), the last boss level becomes current.
        if (currentLevel == null)
        {
            currentLevel = bossLevels[bossLevelCount - 1];
            isCurrentBoss = true;
        }
    }


    private void setArrayPageReward(DataType type, Evtador.Data.PageRewardData[] array)
    {
        string pageRewardStr = getString(type);                         //pageReward init
        // One entry is read per array slot, like setArrayLevel.
        JsonData data = JsonMapper.ToObject(pageRewardStr);
        if (data.IsArray)
        {
            for (int i = 0; i < array.Length; ++i)
            {
                array[i] = new Evtador.Data.PageRewardData().init(data[i]);
            }
        }
    }

    public void saveAttribute(DataType type, int value)
    {
        saveAttribute(type, value + "", "int");
    }
    public void saveAttribute(DataType type, long value)
    {
        saveAttribute(type, value + "", "long");
    }
    public void saveAttribute(DataType type, string value)
    {
        saveAttribute(type, value, "string");
    }
    /// <summary>
    /// The row id is the DataType name and the value is stored as text with a type tag, which
    /// initAttribute uses to rebuild the boxed value on the next launch.
    /// </summary>
    public void saveAttribute(DataType type, string value, string valueType)
    {
        MarioAttribute attribute = new MarioAttribute();
        attribute.id = type.ToString();
        attribute.value = value;
        attribute.type = valueType;
        Model.Instance.dataModel.InsertOrUpdate<MarioAttribute>(attribute);
    }

    /// <summary>
    /// A missing key returns -1 instead of throwing; a key stored as long or string throws on the
    /// int unboxing.
    /// </summary>
    public int getInt(string id)
    {
        if (attribute.ContainsKey(id))
        {
            return (int)attribute[id];
        }
        else
        {
            //dselec < 0 means query fail
            return -1;
        }
    }

    /// <summary>
    /// A missing key is created with the default, which is also written to the database, so later
    /// plain reads find it; the id must be a DataType name or Enum.Parse throws.
    /// </summary>
    public int getInt(string id, int defultValue)
    {
        if (attribute.ContainsKey(id))
        {
            return (int)attribute[id];
        }
        else
        {
            DataType t = (DataType)System.Enum.Parse(typeof(DataType), id);
            setInt(t, defultValue);
            return defultValue;
        }
    }

    public int getInt(DataType type)
    {
        return getInt(type.ToString());
    }

    public int getInt(DataType type, int defultValue)
    {
        return getInt(type.ToString(), defultValue);
    }

    public void setInt(DataType type, int value)
    {
        string t = type.ToString();
        // Memory is updated first, then the row is written straight away; each setter persists on
        // every call.
        if (attribute.ContainsKey(t))
        {
            attribute[t] = value;
        }
        else
        {
            attribute.Add(t, value);
        }
        saveAttribute(type, value);
    }

    /// <summary>
    /// Missing keys give -1; only rows stored with the long tag can be read here.
    /// </summary>
    public long getLong(string id)
    {
        if (attribute.ContainsKey(id))
        {
            return (long)attribute[id];
        }
        else
        {
            //dselec < 0 means query fail
            return -1;
        }
    }

    /// <summary>
    /// As in the int version, the default is saved when the key is missing.
    /// </summary>
    public long getLong(string id, long defultValue)
    {
        if (attribute.ContainsKey(id))
        {
            return (long)attribute[id];
        }
        else
        {
            DataType t = (DataType)System.Enum.Parse(typeof(DataType), id);
            setLong(t, defultValue);
            return defultValue;
        }
    }

    public long getLong(DataType type)
    {
        return getLong(type.ToString());
    }

    public long getLong(DataType type, long defultValue)
    {
        return getLong(type.ToString(), defultValue);
    }

    public void setLong(DataType type, long value)
    {
        string t = type.ToString();
        if (attribute.ContainsKey(t))
        {
            attribute[t] = value;
        }
        else
        {
            attribute.Add(t, value);
        }
        saveAttribute(type, value);
    }

    /// <summary>
    /// Missing keys give null; callers that split or parse the result need the key to exist.
    /// </summary>
    public string getString(string id)
    {
        if (attribute.ContainsKey(id))
        {
            return (string)attribute[id];
        }
        else
        {
            //dselec < 0 means query fail
            return null;
        }
    }

    /// <summary>
    /// As in the int version, the default is saved when the key is missing.
    /// </summary>
    public string getString(string id, string defultValue)
    {
        if (attribute.ContainsKey(id))
        {
            return (string)attribute[id];
        }
        else
        {
            DataType t = (DataType)System.Enum.Parse(typeof(DataType), id);
            setString(t, defultValue);
            return defultValue;
        }
    }

    public string getString(DataType type)
    {
        return getString(type.ToString());
    }

    public string getString(DataType type, string defultValue)
    {
        return getString(type.ToString(), defultValue);
    }

    public void setString(DataType type, string value)
    {
        string t = type.ToString();
        if (attribute.ContainsKey(t))
        {
            attribute[t] = value;
        }
        else
        {
            attribute.Add(t, value);
        }
        saveAttribute(type, value);
    }

    #region database

    /// <summary>
    /// init data base,only called in Awake
    /// </summary>
    private void initDataBase()
    {
        // Seeding happens only when the table does not exist yet; saves created earlier get no new
        // rows here, so later keys depend on the default-taking getters.
        Model.SqliteModel sql = Model.Instance.dataModel;

        //check table exist
        if (!sql.IsTableExist<MarioAttribute>())
        {
            sql.CreateTable<MarioAttribute>();
            List<MarioAttribute> disRulAttri = new List<MarioAttribute>();
            // Starting coins, energy and health potions come from baseParam, which must already be
            // loaded; a missing parameter gives -1 through getBaseParam.
            addMarioAttribute(disRulAttri, DataType.gold.ToString(), (int)getBaseParam("initialCoin"));//gold
            addMarioAttribute(disRulAttri, DataType.gem.ToString(), 0);//gem
            addMarioAttribute(disRulAttri, DataType.energy.ToString(), (int)getBaseParam("energySave"));//energy
            addMarioAttribute(disRulAttri, DataType.energyTime.ToString(), System.DateTime.Now.ToFileTime());//time
            addMarioAttribute(disRulAttri, DataType.atkPotion.ToString(), 0);//atk potion
			addMarioAttribute(disRulAttri, DataType.healthPotion.ToString(), (int)getBaseParam("initialPotion1"));//health potion		
            addMarioAttribute(disRulAttri, DataType.atkPotionInfinite.ToString(), 0);//atk potion infinite
            addMarioAttribute(disRulAttri, DataType.healthPotionInfinite.ToString(), 0);//health potion infinite
            addMarioAttribute(disRulAttri, DataType.character.ToString(), createString(DataType.character));//characters
            addMarioAttribute(disRulAttri, DataType.hat.ToString(), cteatString(hatCount));//hats
            // Low-spec devices start with character 1 and tutorial value 100; others start with
            // character 3 and tutorial value 1.
            addMarioAttribute(disRulAttri, DataType.currentCharacter.ToString(), SysInfoManager.IsSysLevelVeryLow ? 1:3);//currentCharacter
            addMarioAttribute(disRulAttri, DataType.currentHat.ToString(), 1);//currentHat
            addMarioAttribute(disRulAttri, DataType.levels.ToString(), createString(DataType.levels));//levels
            addMarioAttribute(disRulAttri, DataType.bossLevels.ToString(), createString(DataType.bossLevels));//bossLevels
            addMarioAttribute(disRulAttri, DataType.pageReward.ToString(), createString(DataType.pageReward));//pageReward
			addMarioAttribute(disRulAttri, DataType.fastLock.ToString(), -1);//first time for fast
			// The fast and LTO timers start at seeding time in UTC ticks, matching refreshFastTime
			// and refreshLTOTime.
			addMarioAttribute(disRulAttri, DataType.fastTime.ToString(), System.DateTime.UtcNow.Ticks);//time for token for fast
            addMarioAttribute(disRulAttri, DataType.isShowLTO.ToString(), 1);
            addMarioAttribute(disRulAttri, DataType.LTOTime.ToString(), System.DateTime.UtcNow.Ticks);
            addMarioAttribute(disRulAttri, DataType.soundSwitch.ToString(), 1);
            addMarioAttribute(disRulAttri, DataType.musicSwitch.ToString(), 1);
            addMarioAttribute(disRulAttri, DataType.tutorial.ToString(), SysInfoManager.IsSysLevelVeryLow ? 100:1);
            addMarioAttribute(disRulAttri, DataType.dailyDay.ToString(), 1);
            addMarioAttribute(disRulAttri, DataType.dailyIsReceived.ToString(), 0);
            addMarioAttribute(disRulAttri, DataType.dailyPeriodicCount.ToString(), 0);
            // The 0L literal picks the long overload, so this row is tagged long and must be read
            // with getLong.
            addMarioAttribute(disRulAttri, DataType.dailyTime.ToString(), 0L);
            addMarioAttribute(disRulAttri, DataType.isNeedRate.ToString(), 1);
            addMarioAttribute(disRulAttri, DataType.moreGameRed.ToString(), 1);
            // Stores the day of the month.
            addMarioAttribute(disRulAttri, DataType.shopPotionDay.ToString(), System.DateTime.Now.Day);
            addMarioAttribute(disRulAttri, DataType.shopAttackBuyTick.ToString(), 0);
            addMarioAttribute(disRulAttri, DataType.shopHealthBuyTick.ToString(), 0);
            addMarioAttribute(disRulAttri, DataType.isNeedShowLTO.ToString(), 0);
            addMarioAttribute(disRulAttri, DataType.fastCount.ToString(), 0);
            addMarioAttribute(disRulAttri, DataType.jumpSecndCount.ToString(), 0);
            addMarioAttribute(disRulAttri, DataType.dailyHatGet.ToString(), 0);
            //others
            sql.BulkInsert<MarioAttribute>(disRulAttri);
        }
    }

    private string cteatString(int count)
    {
        // Slot one is set and the rest are zero: a count of 6 gives "1#0#0#0#0#0", and a count of
        // 1 gives "1".
        string save = "1";                                //前一，全为0，表示选中
        for (int i = 0; i < count - 1; ++i)
        {
            save = save + "#0";
        }
        return save;
    }

    private string createString(DataType type)
    {
        if (type == DataType.character)
        {
            JsonData characters = new JsonData();
            for (int i = 0; i < characterCount; ++i)
            {
                // Only character 1 is owned at start, while characters 2 and 3 start at levels 8
                // and 20.
                CharacterData character = new CharacterData(i + 1);
                if (character.id == 1)
                {
                    character.isOwned = 1;
                }
                if (character.id == 2)
                {
                    character.lv = 8;
                }
                if (character.id == 3)
                {
                    character.lv = 20;
                }
                characters.Add(character.toJson());
            }
            return characters.ToJson();
        }
        else if (type == DataType.levels)
        {
            JsonData levels = new JsonData();
            for (int i = 0; i < levelCount; ++i)
            {
                LevelData level = new LevelData(i + 1);
                // Only the first normal level starts unlocked; boss levels below start locked.
                if (i == 0)
                {
                    level.isUnlock = 1;
                }
                levels.Add(level.toJson());
            }
            return levels.ToJson();
        }
        else if (type == DataType.bossLevels)
        {
            JsonData levels = new JsonData();
            for (int i = 0; i < bossLevelCount; ++i)
            {
                LevelData level = new LevelData(i + 1);
                
                levels.Add(level.toJson());
            }
            return levels.ToJson();
        }
        else if (type == DataType.pageReward)
        {
            JsonData pageReward = new JsonData();
            for (int i = 0; i < bossLevelCount; ++i)
            {
                // One page reward is made per boss level, matching savePageRewardData.
                PageRewardData pageRD = new PageRewardData(i + 1);
                pageReward.Add(pageRD.toJson());
            }
            return pageReward.ToJson();
        }
        else
        {
            // Any other type gives an empty string.
            return string.Empty;
        }
    }



    private void addMarioAttribute(List<MarioAttribute> marioAttributes, string id, float value)
    {
        addMarioAttribute(marioAttributes, id, (int)value + "", "float");
    }

    private void addMarioAttribute(List<MarioAttribute> marioAttributes, string id, int value)
    {
        addMarioAttribute(marioAttributes, id, value + "", "int");
    }

    private void addMarioAttribute(List<MarioAttribute> marioAttributes, string id, long value)
    {
        addMarioAttribute(marioAttributes, id, value + "", "long");
    }
    
    private void addMarioAttribute(List<MarioAttribute> marioAttributes, string id, string value)
    {
        addMarioAttribute(marioAttributes, id, value, "string");
    }
    
    /// <summary>
    /// The type string is the tag initAttribute switches on when the rows are loaded again.
    /// </summary>
    private void addMarioAttribute(List<MarioAttribute> marioAttributes, string id, string value, string type)
    {
        MarioAttribute marioAttribute = new MarioAttribute();
        marioAttribute.id = id;
        marioAttribute.value = value;
        marioAttribute.type = type;
        marioAttributes.Add(marioAttribute);
    }

    #endregion
}
