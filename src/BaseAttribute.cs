/*
 * Holds one level's runtime values (hp, coins, bullets, play flags) as a generic singleton. Every
 * mutator sets needRefresh, and Update calls refreshUI once per frame while the flag is set, so
 * several changes in a frame produce one refresh. Here refreshUI only clears the flag. reset runs
 * init, fires on_reset, restores the camera and moves the player controller to the level's start
 * point; saveMe fires on_saveMe. The events are static, so they outlive instances until resetEvent
 * clears them.
 */
using UnityEngine;
using jalriNor.Unity;
using jalriNor.Excel;

/// <summary>
/// 关卡运行中的数据：血量、金币、子弹、游戏状态
/// </summary>
public class BaseAttribute<T> : SingletonScript<T> where T : BaseAttribute<T>
{
    public delegate void gameStateHander();

    /// <summary>
    /// 游戏重置事件
    /// </summary>
    public static event gameStateHander on_reset;

    /// <summary>
    /// 复活事件
    /// </summary>
    public static event gameStateHander on_saveMe;

    public float hp;
    public int maxHp;
    public int life;
    public int obtainedCoin;
    public int bulletCount;
    public bool needRefresh;
    public bool isPlaying;
    public bool isPaused;

    //主角等级数据
    public Level playerLevelData;
    //关卡数据
    public Mission level;

    public virtual void init()
    {
        // init leaves hp and maxHp untouched; only life, the counters and the flags are reset.
        life = 1;
        obtainedCoin = 0;
        bulletCount = 0;
        isPlaying = true;
        isPaused = false;
        needRefresh = true;
    }

    /// <summary>
    /// 重新开始本关
    /// </summary>
    public virtual void reset()
    {
        init();
        if (on_reset != null)
        {
            on_reset();
        }
        // The camera restore also resets the controller's expected forward, and it runs before the
        // move. A "LevelController/startPoint" object must exist in the scene.
        CameraLookAt.instance.saveMe();
        GameObject obj = GameObject.Find("LevelController/startPoint");
        Controller.instance.gameObject.transform.position = obj.transform.position;
        Controller.instance.Reset();
    }

    /// <summary>
    /// 复活
    /// </summary>
    public virtual void saveMe()
    {
        if (on_saveMe != null)
        {
            on_saveMe();
        }
        needRefresh = true;
    }

    public virtual void died()
    {
        isPlaying = false;
    }

    public virtual void win()
    {
        isPlaying = false;
    }

    public virtual void addCoin(int count)
    {
        obtainedCoin += count;
        needRefresh = true;
    }

    public virtual void addHelth(int h)
    {
        // The result is clamped to maxHp: with hp 8 and maxHp 10, addHelth(5) gives 10.
        hp = Mathf.Min(hp + h, maxHp);
        needRefresh = true;
    }

    /// <summary>
    /// 减少生命
    /// </summary>
    /// <returns>死亡时返回true</returns>
    public virtual bool subtractHealth(float _hp)
    {
        // Damage can overshoot; hp is then clamped to 0 and died runs. For example, hp 3 minus 5
        // gives 0 and returns true.
        hp -= _hp;
        needRefresh = true;
        if (hp <= 0)
        {
            hp = 0;
            died();
            return true;
        }
        return false;
    }

    public virtual void refreshUI()
    {
        needRefresh = false;
    }

    public void addBullet(int count)
    {
        bulletCount += count;
        needRefresh = true;
    }

    public bool useBullet()
    {
        // When no bullets remain, returns false and changes nothing.
        if (bulletCount <= 0)
        {
            return false;
        }
        bulletCount--;
        needRefresh = true;
        return true;
    }

    /// <summary>
    /// 使用药水 生命药水按比例回血，攻击药水增加子弹
    /// </summary>
    public void usePotion(GameAttribute.PotionType type, bool isNoCost)
    {
        // Unless isNoCost is set, the potion must first be consumed from stock; if GameAttribute
        // refuses, nothing is applied.
        if (!isNoCost && !SingletonObject<GameAttribute>.instance.usePotion(type))
        {
            return;
        }
        switch (type)
        {
            case GameAttribute.PotionType.health:
                // Heals a fraction of maxHp, truncated: maxHp 10 with hpAdd 0.35 heals 3.
                addHelth((int)(maxHp * SingletonObject<GameAttribute>.instance.getBaseParam("hpAdd")));
                break;
            case GameAttribute.PotionType.attack:
                addBullet((int)SingletonObject<GameAttribute>.instance.getBaseParam("atkCountAdd"));
                break;
        }
        needRefresh = true;
    }

    /// <summary>
    /// 清空事件
    /// </summary>
    public void resetEvent()
    {
        // Removes all subscribers from both static events, including those that would unsubscribe
        // in OnDestroy.
        on_reset = null;
        on_saveMe = null;
    }

    void Update()
    {
        if (needRefresh)
        {
            refreshUI();
        }
    }
}
