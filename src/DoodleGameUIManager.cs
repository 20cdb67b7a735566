/*
 * Stack-based navigator over UI pages keyed by string. The stack is a chain through each state's
 * LastState with CurrentState on top: Next pushes a page, and Last pops one step or back to a
 * named page below, popping every page in between. initStates builds and prepares all pages once,
 * on first use, so GetState works even before Start. Transitions run through change, which holds
 * IsLocked while the actions run, so a Next or Last issued from inside a page callback is ignored.
 * The cost helpers try a spend and open the matching shop page when the balance is too small.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using jalriNor.Unity;
using jalriNor.UI;

//界面状态机：页面按栈进入和返回
public class DoodleGameUIManager : SingletonScript<DoodleGameUIManager>, IUIManager
{
    public const string STATE_MAIN = "main";
    public const string STATE_LEVEL = "level";
    public const string STATE_UPGRADE = "upgrade";
    public const string STATE_SETTING = "setting";
    public const string STATE_SHOP = "shop";
    public const string STATE_DAILY = "daily";
    public const string STATE_ENERGE = "energe";
    public const string STATE_DIAMOND = "diamond";
    public const string STATE_COIN = "coin";
    public const string STATE_SPECIALOFFER = "specialoffer";
    public const string STATE_RATE = "rate";
    public const string STATE_QUIT = "quit";
    public const string STATE_PAUSE = "pause";
    public const string STATE_SAVEME = "saveme";
    public const string STATE_FAST_RESULT = "fast result";

    //从关卡回到主界面时直接进入关卡选择页
    public static bool isBack = false;

    private Dictionary<string, IUIState> states;

    public bool IsLocked { get; set; }

    public IUIState CurrentState { get; set; }

    public string CurrentStateKey
    {
        get { return CurrentState == null ? null : CurrentState.Key(); }
    }

    public void Start()
    {
        initStates();

        //主界面场景
        if (CurrentState == null && GetState(STATE_MAIN).IsAvailable)
        {
            Next(STATE_MAIN);
            // Level is pushed on top of main, so going back returns to main.
            if (isBack)
            {
                Next(STATE_LEVEL);
            }
        }
    }

    public void Update()
    {
        //返回键：主界面弹出退出框
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Escape pushes the quit page from main and pops it again from quit; other pages
            // ignore it.
            if (CurrentState is MainState)
            {
                Next(STATE_QUIT);
            }
            else if (CurrentState is QuitState)
            {
                Last();
            }
        }
    }

    private void initStates()
    {
        // This guard runs the setup once, whether Start or GetState comes first.
        if (states != null)
        {
            return;
        }
        states = new Dictionary<string, IUIState>();
        IUIState[] all = new IUIState[]
        {
            new MainState(),
            new LevelState(),
            new UpgradeState(),
            new SettingState(),
            new ShopState(),
            new DailyState(),
            new EnergeState(),
            new DiamondState(),
            new CoinState(),
            new SpecialofferState(),
            new RateState(),
            new QuitState(),
            new PauseState(),
            new SavemeState(),
            new FastResultState()
        };
        for (int i = 0; i < all.Length; ++i)
        {
            all[i].Prepare();
            // Dictionary.Add throws on a duplicate key, so every page needs a distinct key.
            states.Add(all[i].Key(), all[i]);
        }
    }

    public IUIState GetState(string key)
    {
        initStates();
        IUIState state;
        // A null or unknown key gives null, which Next treats as a no-op.
        if (key != null && states.TryGetValue(key, out state))
        {
            return state;
        }
        return null;
    }

    public void Next(string key, params object[] messages)
    {
        // Defaults to no callbacks and parallel switching.
        Next(GetState(key), null, null, null, null, true, messages);
    }

    public void Next(string key, Action onLastStart, Action onLastFinish, Action onStart, Action onFinish, bool isParallel, params object[] messages)
    {
        Next(GetState(key), onLastStart, onLastFinish, onStart, onFinish, isParallel, messages);
    }

    public void Next(IUIState uiState, Action onLastStart = null, Action onLastFinish = null, Action onStart = null, Action onFinish = null, bool isParallel = true, params object[] messages)
    {
        // Ignored during a transition, for a missing or unavailable page, and when the page is
        // already on top.
        if (IsLocked || uiState == null || !uiState.IsAvailable || uiState == CurrentState)
        {
            return;
        }

        IUIState last = CurrentState;
        // The new page is linked to the old top before switching, so Last can walk back.
        uiState.LastState = last;
        CurrentState = uiState;

        Action outAction = null;
        if (last != null)
        {
            // PushOut receives the new page so the old page can stay visible under a popup.
            outAction = () => last.PushOut(uiState, onLastStart, onLastFinish, messages);
        }
        change(isParallel, outAction, () => uiState.PushIn(last, onStart, onFinish, messages));
    }

    public void Last(string key = null, params object[] messages)
    {
        Last(key, null, null, null, null, true, messages);
    }

    public void Last(string key, Action onLastStart, Action onLastFinish, Action onStart, Action onFinish, bool isParallel, params object[] messages)
    {
        // With no key, pops one level.
        if (key == null)
        {
            Last((IUIState)null, onLastStart, onLastFinish, onStart, onFinish, isParallel, messages);
            return;
        }

        //返回到栈里的某个页面
        for (IUIState state = CurrentState; state != null; state = state.LastState)
        {
            // Walks down from the top; when no page on the stack has the key, nothing happens.
            if (state.Key() == key)
            {
                Last(state, onLastStart, onLastFinish, onStart, onFinish, isParallel, messages);
                return;
            }
        }
    }

    public void Last(IUIState uiState, Action onLastStart = null, Action onLastFinish = null, Action onStart = null, Action onFinish = null, bool isParallel = true, params object[] messages)
    {
        // Nothing happens with an empty stack or when the target is already on top.
        if (IsLocked || CurrentState == null || uiState == CurrentState)
        {
            return;
        }

        IUIState current = CurrentState;
        // A null target means one step back. Popping the bottom page leaves target null, so
        // CurrentState becomes null and no page is entered.
        IUIState target = uiState == null ? current.LastState : uiState;
        // An explicit target must be on the current stack, otherwise nothing changes.
        if (target != null && !isInStack(target))
        {
            return;
        }

        // The top moves before the actions run, so callbacks already see the target as current.
        CurrentState = target;

        Action outAction = () =>
        {
            IUIState state = current.LastState;
            // Each popped page is unlinked so it can later be pushed fresh.
            current.LastState = null;
            current.PopOut(target, onLastStart, onLastFinish, messages);

            //中间的页面一起出栈
            while (state != target)
            {
                // Pops the pages between current and target. Popping coin from main, level, shop,
                // coin back to main calls PopOut on coin, then shop, then level; only coin gets
                // the caller's callbacks.
                IUIState next = state.LastState;
                state.LastState = null;
                state.PopOut(target, null, null, messages);
                state = next;
            }
        };
        Action inAction = null;
        if (target != null)
        {
            // PopIn receives the page just left.
            inAction = () => target.PopIn(current, onStart, onFinish, messages);
        }
        change(isParallel, outAction, inAction);
    }

    private bool isInStack(IUIState uiState)
    {
        for (IUIState state = CurrentState; state != null; state = state.LastState)
        {
            if (state == uiState)
            {
                return true;
            }
        }
        return false;
    }

    //并行时旧页面与新页面一起切换，否则新页面进入后旧页面再退出
    private void change(bool isParallel, Action outAction, Action inAction)
    {
        // The lock covers only the synchronous run, and finally releases it even if a page throws.
        IsLocked = true;
        try
        {
            if (isParallel)
            {
                if (outAction != null) outAction();
                if (inAction != null) inAction();
            }
            else
            {
                // In sequential mode the new page enters before the old page leaves.
                if (inAction != null) inAction();
                if (outAction != null) outAction();
            }
        }
        finally
        {
            IsLocked = false;
        }
    }

    //花费钻石，钻石不够时打开钻石商店
    public bool costGem(int count, GameAttribute.costType type)
    {
        GameAttribute attribute = SingletonObject<GameAttribute>.instance;
        if (attribute.costGem(count, type))
        {
            return true;
        }
        // The shop opens only when the spend failed for lack of gems: a cost of 50 with 30 gems
        // opens it, while a failure with enough gems does not.
        if (count > attribute.getInt(GameAttribute.DataType.gem))
        {
            Next(STATE_DIAMOND);
        }
        return false;
    }

    //花费金币，金币不够时打开金币商店
    public bool costCoin(int count, GameAttribute.costType type)
    {
        GameAttribute attribute = SingletonObject<GameAttribute>.instance;
        if (attribute.costGold(count, type))
        {
            return true;
        }
        // Same rule, using gold and the coin shop.
        if (count > attribute.getInt(GameAttribute.DataType.gold))
        {
            Next(STATE_COIN);
        }
        return false;
    }

    //花费体力，体力不够时打开体力购买
    public bool costEnergy(int count)
    {
        GameAttribute attribute = SingletonObject<GameAttribute>.instance;
        if (attribute.useEnergy(count))
        {
            return true;
        }
        // Same rule, using energy and the energy purchase page.
        if (count > attribute.getInt(GameAttribute.DataType.energy))
        {
            Next(STATE_ENERGE);
        }
        return false;
    }
}
