/*
 * Routes gameplay state and calls to the attribute singleton that matches the current level type:
 * FastAttribute for fast levels and LevelAttribute for normal ones. Each member reads
 * LevelTag.lType on every call, so callers need not know which mode is running. For main, loading
 * or story scenes, each member logs an error and then returns a default (false, or 1 for life) or
 * does nothing.
 */
using UnityEngine;
using jalriNor.Unity;

public class SingletonAttribute : SingletonScript<SingletonAttribute>
{

    public bool isPlaying
    {
        get
        {
            // Reads the chosen mode's own flag; LevelAttribute's flag is what gates its died and
            // hitSea handling.
            if (SingletonObject<LevelTag>.instance.lType == LevelTag.LTYPE.fast)
            {
                return SingletonScript<FastAttribute>.Instance.isPlaying;
            }
            else if (SingletonObject<LevelTag>.instance.lType == LevelTag.LTYPE.normal)
            {
                return SingletonScript<LevelAttribute>.Instance.isPlaying;
            }
            else
            {
                Debug.LogError("关卡类型错误！！！！！！！！");
                return false;
            }
        }
        set
        {
            // Outside fast and normal levels, the assignment is dropped after the error log.
            if (SingletonObject<LevelTag>.instance.lType == LevelTag.LTYPE.fast)
            {
                  SingletonScript<FastAttribute>.Instance.isPlaying = value;
            }
            else if (SingletonObject<LevelTag>.instance.lType == LevelTag.LTYPE.normal)
            {
                 SingletonScript<LevelAttribute>.Instance.isPlaying = value; 
            }
            else
            {
                Debug.LogError("关卡类型错误！！！！！！！！");
            }
        }
    }
    public bool isPaused
    {
        get
        {
            // Same routing as isPlaying, applied to the pause flag of the active mode's attribute
            // object.
            if (SingletonObject<LevelTag>.instance.lType == LevelTag.LTYPE.fast)
            {
                return SingletonScript<FastAttribute>.Instance.isPaused;
            }
            else if (SingletonObject<LevelTag>.instance.lType == LevelTag.LTYPE.normal)
            {
                return SingletonScript<LevelAttribute>.Instance.isPaused;
            }
            else
            {
                Debug.LogError("关卡类型错误！！！！！！！！");
                return false;
            }
        }
        set
        {
            if (SingletonObject<LevelTag>.instance.lType == LevelTag.LTYPE.fast)
            {
                SingletonScript<FastAttribute>.Instance.isPaused = value;
            }
            else if (SingletonObject<LevelTag>.instance.lType == LevelTag.LTYPE.normal)
            {
                SingletonScript<LevelAttribute>.Instance.isPaused = value;
            }
            else
            {
                Debug.LogError("关卡类型错误！！！！！！！！");
            }
        }
    }
    //主角
    public int life
    {
        get
        {
            // Read-only; the fallback of 1 is returned together with the error log.
            if (SingletonObject<LevelTag>.instance.lType == LevelTag.LTYPE.fast)
            {
                return SingletonScript<FastAttribute>.Instance.life;
            }
            else if (SingletonObject<LevelTag>.instance.lType == LevelTag.LTYPE.normal)
            {
                return SingletonScript<LevelAttribute>.Instance.life;
            }
            else
            {
                Debug.LogError("关卡类型错误！！！！！！！！");

                return 1;
            }

        }

    }
    #region 道具相关接口
    ///// <summary>
    ///// 使用道具
    ///// </summary>
    ///// <param name="type"></param>
    public void usePotion(GameAttribute.PotionType type)
    {
        // The one-argument form always passes false for isNoCost.
        usePotion(type, false);
    }
    ///// <summary>
    ///// 使用道具
    ///// </summary>
    ///// <param name="type"></param>
    public void usePotion(GameAttribute.PotionType type, bool isNoCost)
    {
        // isNoCost is forwarded unchanged; any charging for the potion is handled by the chosen
        // attribute object.
        if (SingletonObject<LevelTag>.instance.lType == LevelTag.LTYPE.fast)
        {
            SingletonScript<FastAttribute>.Instance.usePotion(type,isNoCost);
        }
        else if (SingletonObject<LevelTag>.instance.lType == LevelTag.LTYPE.normal)
        {
            SingletonScript<LevelAttribute>.Instance.usePotion(type,isNoCost);
        }
        else
        {
            Debug.LogError("关卡类型错误！！！！！！！！");
        }
    }
    #endregion


    #region 游戏中各种接口
    /// <summary>
    /// 增加金币
    /// </summary>
    public void addCoin(int count)
    {
        // The coin amount goes straight to the mode's addCoin with no check here.
        if (SingletonObject<LevelTag>.instance.lType == LevelTag.LTYPE.fast)
        {
            SingletonScript<FastAttribute>.Instance.addCoin(count);
        }
        else if (SingletonObject<LevelTag>.instance.lType == LevelTag.LTYPE.normal)
        {
            SingletonScript<LevelAttribute>.Instance.addCoin(count);
        }
        else
        {
            Debug.LogError("关卡类型错误！！！！！！！！");
        }

    }

    /// <summary>
    /// 使用子弹
    /// </summary>
    public bool useBullet()
    {
        // Returns the chosen mode's answer, and false when the level type is neither fast nor
        // normal.
        if (SingletonObject<LevelTag>.instance.lType == LevelTag.LTYPE.fast)
        {
            return SingletonScript<FastAttribute>.Instance.useBullet();
        }
        else if (SingletonObject<LevelTag>.instance.lType == LevelTag.LTYPE.normal)
        {
            return SingletonScript<LevelAttribute>.Instance.useBullet();
        }
        else
        {
            Debug.LogError("关卡类型错误！！！！！！！！");
            return false;
        }

    }

    /// <summary>
    /// 减少生命
    /// </summary>
    /// <param name="_hp">_hp 伤害值</param>
    /// <returns></returns>
    public bool subtractHealth(float _hp)
    {
        if (SingletonObject<LevelTag>.instance.lType == LevelTag.LTYPE.fast)
        {
            return SingletonScript<FastAttribute>.Instance.subtractHealth(_hp);
        }
        else if (SingletonObject<LevelTag>.instance.lType == LevelTag.LTYPE.normal)
        {
            // In normal levels this reaches LevelAttribute's override, which records the
            // pre-damage health in UIManager before applying the damage.
            return SingletonScript<LevelAttribute>.Instance.subtractHealth(_hp);
        }
        else
        {
            Debug.LogError("关卡类型错误！！！！！！！！");
            return false;
        }

    }
    /// <summary>
    /// 死亡
    /// </summary>
    public void died()
    {
        if (SingletonObject<LevelTag>.instance.lType == LevelTag.LTYPE.fast)
        {
            SingletonScript<FastAttribute>.Instance.died();
        }
        else if (SingletonObject<LevelTag>.instance.lType == LevelTag.LTYPE.normal)
        {
            // In normal levels LevelAttribute.died revives for free in the tutorial and otherwise
            // shows the failure UI; calls made while not playing are ignored there.
            SingletonScript<LevelAttribute>.Instance.died();
        }
        else
        {
            Debug.LogError("关卡类型错误！！！！！！！！");
        }
    }
    /// <summary>
    /// //胜利
    /// </summary>
    public void win()
    {
        if (SingletonObject<LevelTag>.instance.lType == LevelTag.LTYPE.fast)
        {
            SingletonScript<FastAttribute>.Instance.win();
        }
        else if (SingletonObject<LevelTag>.instance.lType == LevelTag.LTYPE.normal)
        {
            // In normal levels this saves progress and unlocks through LevelAttribute.win, so
            // calling it twice goes through the save path twice.
            SingletonScript<LevelAttribute>.Instance.win();
        }
        else
        {
            Debug.LogError("关卡类型错误！！！！！！！！");
        }
    }


    public void stateChange(params object[] values)
    {
        // The params array is passed on as one array, so the receiver sees the same values with
        // the event type first.
        if (SingletonObject<LevelTag>.instance.lType == LevelTag.LTYPE.fast)
        {
             SingletonScript<FastAttribute>.Instance.stateChange(values);
        }
        else if (SingletonObject<LevelTag>.instance.lType == LevelTag.LTYPE.normal)
        {
            SingletonScript<LevelAttribute>.Instance.stateChange(values);
        }
        else
        {
            Debug.LogError("关卡类型错误！！！！！！！！");
        }
    }
    #endregion

    /// <summary>
    /// 重置
    /// </summary>
    public void reset()
    {
        // Resets only the attribute object for the current mode; the other mode's state is left
        // untouched.
        if (SingletonObject<LevelTag>.instance.lType == LevelTag.LTYPE.fast)
        {
            SingletonScript<FastAttribute>.Instance.reset();
        }
        else if (SingletonObject<LevelTag>.instance.lType == LevelTag.LTYPE.normal)
        {
            SingletonScript<LevelAttribute>.Instance.reset();
        }
        else
        {
            Debug.LogError("关卡类型错误！！！！！！！！");
        }

    }
}
