/*
 * Holds the state of one normal-mode run on top of BaseAttribute: health, stars, coins, bullets
 * and the current respawn point. Awake loads the selected character's stats and the mission, then
 * init fills health and clears stars. Gameplay events come in through stateChange and are routed
 * to the coin, star, bullet, sea and win handlers. A death revives for free in the tutorial and
 * fails the level otherwise, while saveMe revives for a gem cost. On a win, refreshLevelData
 * writes pass state, stars and unlocks into GameAttribute and saves them.
 */
using Evtador.Data;
using UnityEngine;
using jalriNor;
using jalriNor.Unity;

public class LevelAttribute : BaseAttribute<LevelAttribute>
{

    public int starCount;
    private RespawnScript respawnPoint;

    public override void Awake()
    {
        base.Awake();
        // The stored character number is 1-based, so it is shifted down by one to index the
        // characters array.
        int currentCharacter = SingletonObject<GameAttribute>.instance.getInt(GameAttribute.DataType.currentCharacter);
        CharacterData character = SingletonObject<GameAttribute>.instance.characters[currentCharacter - 1];
        if (character != null)
            playerLevelData = SingletonScript<Model>.Instance.getLv(character.lv);

        // MissionId is 1000 plus the level id, or 2000 plus it on a Boss scene, and it is -1
        // outside normal levels.
        level = SingletonScript<Model>.Instance.getMission(SingletonObject<LevelTag>.instance.MissionId);

        init();

    }

    public void OnLevelWasLoaded(int level)
    {
        // Runs on every scene load, so event wiring is reset each time a level starts.
        resetEvent();
    }

    /// <summary>
    /// The stored point is used by every revive path in place of the scene start point; init sets
    /// it back to null.
    /// </summary>
    public void setRespawnPoint(RespawnScript respawn)
    {
        respawnPoint = respawn;
    }

    /// <summary>
    /// Free revive used when the tutorial is active: no gem check, no UIManager.saveMe call, and
    /// isPlaying is left as it is.
    /// </summary>
    public void saveMeForTutorial()
    {
        base.saveMe();

        if (respawnPoint == null)
        {
            //没有找到存储点，重置
            CameraLookAt.instance.saveMe();
            GameObject obj = GameObject.Find("LevelController/startPoint");
            Controller.instance.gameObject.transform.position = obj.transform.position;
        }
        else
        {
            respawnPoint.saveMe();
        }
        // Health goes back to the character's full value, and lastPlayerHP is set before refreshUI
        // so the UI starts from the new value.
        maxHp = playerLevelData.health;
        hp = maxHp;
        SingletonObject<UIManager>.instance.lastPlayerHP = hp;
        refreshUI();
    }


    public override void saveMe()
    {
        //判断金钱是否足够用来复活
        if (!SingletonScript<DoodleGameUIManager>.Instance.costGem(5, GameAttribute.costType.Relive))
        {
            return;
        }
        // Reached only after costGem has succeeded, so nothing below runs when the payment fails.
        SingletonScript<DoodleGameUIManager>.Instance.Last();

        base.saveMe();

        if (respawnPoint == null)
        {
            //没有找到存储点，重置
            CameraLookAt.instance.saveMe();
            GameObject obj = GameObject.Find("LevelController/startPoint");
            Controller.instance.gameObject.transform.position = obj.transform.position;
        }
        else
        {
            respawnPoint.saveMe();
        }
        //道具管理
        SingletonObject<UIManager>.instance.saveMe();
        maxHp = playerLevelData.health;
        hp = maxHp;
        SingletonObject<UIManager>.instance.lastPlayerHP = hp;
        refreshUI();
        // Setting isPlaying back to true lets died and hitSea accept events again.
        isPlaying = true;
    }

    public void stateChange(params object[] values)
    {
        // Only calls whose first argument is an eventType are handled; any other event type is
        // ignored. addGold runs only with exactly two arguments whose second is an int.
        if (values[0] is Evtador.Event.eventType)
        {
            Evtador.Event.eventType t = (Evtador.Event.eventType)values[0];
            switch (t)
            {
                case Evtador.Event.eventType.addGold:
                    if (values.Length == 2 && values[1] is int)
                    {
                        addCoin((int)values[1]);
                    }
                    break;
                case Evtador.Event.eventType.hitSea:
                    hitSea();
                    break;
                case Evtador.Event.eventType.levelEnd:
                    win();
                    break;
                case Evtador.Event.eventType.hitStar:
                    addStar();
                    break;
                case Evtador.Event.eventType.addBullet:
                    addBullet((int)values[1]);
                    break;
            }
        }
    }




    private void addStar()
    {
        // Stars stop at three. The UI gets the index before it is incremented, so the first three
        // stars arrive as 0, 1 and 2.
        if (starCount >= 3)
        {
            return;
        }
        SingletonObject<UIManager>.instance.addStar(starCount);
        starCount++;
    }

    private void initStars()
    {
        SingletonObject<UIManager>.instance.initStars();
        starCount = 0;
    }



    public override bool subtractHealth(float _hp)
    {
        // The health before the damage is recorded so the UI can compare the old and new values.
        SingletonObject<UIManager>.instance.lastPlayerHP = hp;
        return base.subtractHealth(_hp);
    }

    public override void addHelth(int h)
    {
        SingletonObject<UIManager>.instance.lastPlayerHP = hp;
        base.addHelth(h);
    }

    public override void init()
    {
        base.init();
        maxHp = playerLevelData.health;
        hp = maxHp;
        // Clearing the checkpoint makes a restarted level respawn at the start point.
        respawnPoint = null;
        SingletonObject<UIManager>.instance.lastPlayerHP = hp;
        initStars();
    }


    private void hitSea()
    {
        if (!isPlaying)
        {
            return;
        }
        // isPlaying stays false for one second, so repeated sea hits are ignored. Invoke calls
        // hitSeaSaveMe by its string name, so renaming that method stops the revive.
        isPlaying = false;
        Controller.instance.fallIntoWater();
        Invoke("hitSeaSaveMe", 1f);
    }

    /// <summary>
    /// Free respawn after a sea fall. Unlike saveMe it does not refill hp or maxHp itself, and it
    /// ends by playing the injure reaction.
    /// </summary>
    public void hitSeaSaveMe()
    {
        isPlaying = true;
        Controller.instance.stopFall();
        base.saveMe();
        if (respawnPoint == null)
        {
            //没有找到存储点，重置
            CameraLookAt.instance.saveMe();
            GameObject obj = GameObject.Find("LevelController/startPoint");
            Controller.instance.gameObject.transform.position = obj.transform.position;
        }
        else
        {
            respawnPoint.saveMe();
        }
        refreshUI();

        Controller.instance.injure();

    }


    public override void died()
    {
        // Deaths reported while not playing are ignored, which blocks a second death during a sea
        // fall or after a failure.
        if (!isPlaying)
        {
            return;
        }
        if (SingletonObject<LevelTag>.instance.isTutorial)
        {
            saveMeForTutorial();
        }
        else
        {

            base.died();

            SingletonObject<SoundManager>.instance.PlayingSound("Fail"); //死亡

            SingletonObject<UIManager>.instance.normalFail();
        }
    }

    public override void win()
    {
        base.win();

        SingletonObject<UIManager>.instance.normalSucceed();
        SingletonObject<SoundManager>.instance.PlayingSound("Win"); //胜利

        // Progress is written after the success UI and sound, and GameAttribute is refreshed from
        // the saved data afterwards.
        refreshLevelData();

        SingletonObject<GameAttribute>.instance.refreshCurrentLevelData();

    }
    private void refreshLevelData()
    {
        int id = SingletonObject<LevelTag>.instance.levelId;
        LevelData data = null;
        // Boss scene. Only the first win unlocks anything, and the next page is chosen by a fixed
        // table: boss 1 opens page 3, boss 2 opens page 4, boss 3 opens page 2, and any other boss
        // opens page 1. The page's first level sits at 5*(page-1), so boss 1 unlocks levels[10].
        if (Application.loadedLevelName.Contains("Boss"))
        {
            data = SingletonObject<GameAttribute>.instance.bossLevels[id - 1];
            if (data.isPassed != 1)
            {//第一次胜利
                data.isPassed = 1;
                SingletonObject<GameAttribute>.instance.saveLevels(GameAttribute.DataType.bossLevels);
                if (id < GameAttribute.bossLevelCount)
                {
                    //解锁下一页
                    int index = 1;
                    if (id == 1)
                    {//解锁第三页
                        index = 3;
                    }
                    else if (id == 2)
                    {//解锁第四页
                        index = 4;
                    }
                    else if (id == 3)
                    {//解锁第二页
                        index = 2;
                    }
                    data = SingletonObject<GameAttribute>.instance.levels[5 * (index - 1)];
                    data.isUnlock = 1;
                    SingletonObject<GameAttribute>.instance.saveLevels(GameAttribute.DataType.levels);
                }
                // The boss's own page gets its fourth reward marked; unless that is page 4, the
                // following page's rewards are unlocked.
                int index2 = LevelIDTool.getRealPageCount(id);
                PageRewardData rewardData = SingletonObject<GameAttribute>.instance.pageRewards[index2 - 1];
                rewardData.reward4 = 1;//领取第四个奖励
                if (index2 < 4)
                {
                    PageRewardData rewardData2 = SingletonObject<GameAttribute>.instance.pageRewards[index2];
                    rewardData2.unlock = 2;//解锁下一页奖励
                }
                SingletonObject<GameAttribute>.instance.savePageRewardData();
            }
        }
        else
        {
            data = SingletonObject<GameAttribute>.instance.levels[id - 1];
            if (data.isPassed != 1)
            {//第一次胜利
                data.isPassed = 1;
                data.starCount = starCount;

                // Normal level, first win. A level whose id is a multiple of 5 ends its page and
                // unlocks boss id/5 instead of a next level, so id 10 unlocks bossLevels[1]. Any
                // other level unlocks levels[id], which is the next level because the array is
                // 0-based.
                if (id > 0 && id % 5 == 0)
                {//一页的最后一个
                    int index = id / 5;
                    if (index <= GameAttribute.bossLevelCount)
                    {
                        int bossIndex = index;
                        data = SingletonObject<GameAttribute>.instance.bossLevels[bossIndex - 1];
                        data.isUnlock = 1;
                        SingletonObject<GameAttribute>.instance.saveLevels(GameAttribute.DataType.bossLevels);
                    }
                }
                else
                {
                    if (id < SingletonObject<GameAttribute>.instance.levels.Length)
                    {//不是最后一关
                        data = SingletonObject<GameAttribute>.instance.levels[id];
                        data.isUnlock = 1;
                    }

                }

                SingletonObject<GameAttribute>.instance.saveLevels(GameAttribute.DataType.levels);
            }
            else if (starCount > data.starCount && starCount <= 3)
            {
                data.starCount = starCount;
                SingletonObject<GameAttribute>.instance.saveLevels(GameAttribute.DataType.levels);
            }

        }



    }
    public override void refreshUI()
    {
        base.refreshUI();
        SingletonObject<UIManager>.instance.refreshHealth(hp, maxHp);
        SingletonObject<UIManager>.instance.refreshCoin(obtainedCoin);
        SingletonObject<UIManager>.instance.refreshBullet(bulletCount);
        SingletonObject<UIManager>.instance.refreshPotion();
    }

    float angle = 0;
    public void FixedUpdate()
    {
        // The angle advances 100 degrees per second, wrapped to 0–360, and is shared through a
        // static value so every coin spins in step.
        angle += Time.deltaTime * 100;
        angle %= 360;
        CoinScript.unformRotation = Quaternion.Euler(0, angle, 0);
    }




}
