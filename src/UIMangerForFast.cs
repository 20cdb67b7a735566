/*
 * Runs the UI for the fast run mode. It binds labels once by scene path, shows a timed loading bar
 * before play, shows a tutorial on early level-1 runs, counts down the save-me screen and builds
 * the result panel. fastResult pays gold and gems for each level completed beyond the stored
 * fastLock and scales the gold by the current hat's bonus. It then animates ticks for the new
 * levels and fills a three-row ranking from random names. FastAttribute supplies the run's counts,
 * coins and pause flag.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using jalriNor.Excel;
using System.Security;
using System.Security.Cryptography;
using LitJson;
using jalriNor.Unity;

public class UIMangerForFast : SingletonObject<UIMangerForFast>
{
    public UILabel coinText;
    /// <summary>
    /// Number of result rows; the result arrays and the level loops in fastResult use this count of
    /// 8.
    /// </summary>
    public static int rank_count = 8;
    public UILabel[] result_level_text;
    public UISprite[] result_tick;
    public UILabel[] result_count_text;
    public UISprite[] result_icon;

    /// <summary>
    /// Sprites for the gem and gold icons, captured once in initUI so setResultData can switch each
    /// row between them.
    /// </summary>
    public UISpriteData result_gem_icon;
    public UISpriteData result_gold_icon;

    public UILabel[] rank_user_name;
    public UILabel[] rank_result_count;

    private bool isInited = false;
    public GameObject[] game_heads;
    public UIAnchor[] rank_heads;

    private GameObject tutorial_root;
    private UISprite timer_progress;
    private UILabel saveme_gem_count;
    private UILabel saveme_gem_cost_text;
    private UILabel shop_gem_text;
    private UILabel pause_level_id;
    private UILabel fast_level_count;
    private bool isInArrowAction = false;

    // Use this for initialization
    public void OnEnable()
    {
        initUI();
    }

    public void OnLevelWasLoaded(int level)
    {
        initUI();
    }

    public void Start()
    {
        showLoading();
    }

    private void initUI()
    {
        // The isInited guard makes binding happen once per instance, although OnEnable,
        // OnLevelWasLoaded and several public methods all call this.
        if (isInited) return;

        isInited = true;

        coinText = findUI("UI Root/Camera/Anchor/game（fast)panel/game（fast)_title/game（fast)_game_money_number_txt");

        result_level_text = new UILabel[rank_count];
        result_tick = new UISprite[rank_count];
        result_count_text = new UILabel[rank_count];
        result_icon = new UISprite[rank_count];
        for (int i = 0; i < rank_count; i++)
        {
            string root_path = "UI Root/Camera/Anchor/fast resultpanel/fast result_fast_score_reward/Scroll View/fast result_complete_icon" + (i + 1);
            result_level_text[i] = findUI(root_path + "/fast result_level1_txt");
            result_tick[i] = GameObject.Find(root_path + "/fast result_complete_icon").GetComponent<UISprite>();
            result_count_text[i] = findUI(root_path + "/fast result_fast_reward_count1_txt");
            result_icon[i] = GameObject.Find(root_path + "/fast result_money2_icon").GetComponent<UISprite>();

            result_level_text[i].text = "Level" + (i + 1);
        }

        // Takes the gem sprite from row 2 and the gold sprite from row 1 as the scene sets them
        // up, before setResultData changes any icon.
        result_gem_icon = result_icon[1].GetAtlasSprite();
        result_gold_icon = result_icon[0].GetAtlasSprite();

        game_heads = new GameObject[3];
        rank_heads = new UIAnchor[3];
        rank_result_count = new UILabel[3];
        rank_user_name = new UILabel[3];
        rank_result_count = new UILabel[3];
        rank_user_name = new UILabel[3];
        string rank_path = string.Empty;
        for (int i = 0; i < 3; i++)
        {
            game_heads[i] = GameObject.Find("UI Root/Camera/Anchor/game（fast)panel/game（fast)_title/game（fast)_character" + (i + 1) + "_head_bg");
            rank_heads[i] = GameObject.Find("UI Root/Camera/Anchor/fast resultpanel/fast result_fast_rank/fast_rank_" + (i + 1) + "/fast result_character_bg").GetComponent<UIAnchor>();
            rank_path = "UI Root/Camera/Anchor/fast resultpanel/fast result_fast_rank/fast_rank_" + (i + 1);
            
            rank_user_name[i] = findUI(rank_path + "/fast result_fast_rank_name_txt");
            rank_result_count[i] = findUI(rank_path + "/fast result_fast_rank_count_txt");
        }

        tutorial_root = GameObject.Find("UI Root/Camera/Anchor/game（fast)panel/game_fast_tutorial");
        timer_progress = GameObject.Find("UI Root/Camera/Anchor/savemepanel/saveme_title/timer_progress").GetComponent<UISprite>();
        saveme_gem_count = GameObject.Find("UI Root/Camera/Anchor/savemepanel/saveme_title/gem_bg/gem_count_txt").GetComponent<UILabel>();
        saveme_gem_cost_text = GameObject.Find("UI Root/Camera/Anchor/savemepanel/saveme_button/gem_cost_txt").GetComponent<UILabel>();
        shop_gem_text = GameObject.Find("UI Root/Camera/Anchor/diamondpanel/Diamond_icon/Diamond_money2_number_txt ").GetComponent<UILabel>();
        pause_level_id = GameObject.Find("UI Root/Camera/Anchor/pausepanel/pause_pause/pause_level_txt").GetComponent<UILabel>();
        fast_level_count = GameObject.Find("UI Root/Camera/Anchor/game（fast)panel/game（fast)_title/game_fast_count_txt").GetComponent<UILabel>();

        refreshLevelid();
    }

    /// <summary>
    /// Shows 8 minus FastAttribute.currentCount, so currentCount 5 displays Fast 3.
    /// </summary>
    public void refreshLevelid()
    {
        pause_level_id.text = "Fast " + (8 - SingletonScript<FastAttribute>.Instance.currentCount);
        fast_level_count.text = "Fast " + (8 - SingletonScript<FastAttribute>.Instance.currentCount);
    }

    /// <summary>
    /// Destroys the heads that do not match the 1-based player id, so playerid 2 keeps only
    /// game_heads[1]. An id outside 1 to 3 destroys all three, and destroyed heads do not come
    /// back.
    /// </summary>
    public void showHead(int playerid)
    {
        if (!isInited) initUI();

        for (int i = 0; i < 3; i++)
        {
            if (playerid != i + 1) Destroy(game_heads[i]);
        }
    }

    public void hideOrShowButton(bool p)
    {
    }

    /// <summary>
    /// GameObject.Find returns null for missing or inactive objects, and GetComponent then throws.
    /// </summary>
    UILabel findUI(string path)
    {
        return GameObject.Find(path).GetComponent<UILabel>();
    }

    public void refreshCoin(int obtainedCoin)
    {
        if (!isInited) initUI();

        if (coinText != null)
        {
            coinText.text = obtainedCoin + string.Empty;
        }
    }

    public void refreshShopGem(int count)
    {
        if (!isInited) initUI();

        if (shop_gem_text != null)
        {
            shop_gem_text.text = count + string.Empty;
        }
    }

    public void fastResult()
    {
        GameAttribute.showAd();
        DoodleGameUIManager.Instance.Next(DoodleGameUIManager.STATE_FAST_RESULT);
        hideOrShowButton(false);

        List<Fast> fasts = Model.Instance.getFastResult();
        int coin = 0;
        int gem = 0;
        coin += SingletonScript<FastAttribute>.Instance.obtainedCoin;

        int currentLock = SingletonObject<GameAttribute>.instance.getInt(GameAttribute.DataType.fastLock);
        int completeCount = SingletonScript<FastAttribute>.Instance.completeLevelCount;

        // Rewards are paid only for levels past fastLock, with -1 treated as 0. For example, lock
        // 2 with 5 completed pays fasts[2] to fasts[4] and stores 5.
        if (completeCount > currentLock)
        {
            for (int i = (currentLock == -1 ? 0 : currentLock); i < completeCount; i++)
            {
                Fast f = fasts[i];
                gem += f.fast_diamond;
                coin += f.fast_gold;
            }

            SingletonObject<GameAttribute>.instance.setInt(GameAttribute.DataType.fastLock, completeCount);
            // The first reward ever also stores fastTime as the UTC tick count.
            if (currentLock == -1)
            {
                SingletonObject<GameAttribute>.instance.setLong(GameAttribute.DataType.fastTime, DateTime.UtcNow.Ticks);
            }
            // Ticks animate from the first new level to the last completed one, indexes 2 to 4 in
            // the example above.
            startArrowAction((currentLock == -1 ? 0 : currentLock), completeCount - 1);
        }

        // Rows below the old lock start ticked and the rest start unticked; with lock -1 this loop
        // is skipped.
        for (int i = 0; i < currentLock; i++)
        {
            setResultData(i, fasts[i], true);
        }
        for (int i = (currentLock == -1 ? 0 : currentLock); i < rank_count; i++)
        {
            setResultData(i, fasts[i], false);
        }

        // currentHat is 1-based, and the int cast truncates, so 7 coins with hat 2 (1.2) become 8.
        int currentHat = SingletonObject<GameAttribute>.instance.getInt(GameAttribute.DataType.currentHat);
        float hatGoldAdd = hatGoldAddition[currentHat - 1];

        SingletonObject<GameAttribute>.instance.addGold((int)(coin * hatGoldAdd));
        SingletonObject<GameAttribute>.instance.addGem(gem);
        setRank();
    }

    /// <summary>
    /// Gold multiplier per hat, indexed by currentHat - 1, covering hats 1 to 6.
    /// </summary>
    float[] hatGoldAddition = new float[] { 1f, 1.2f, 1.4f, 1.6f, 1.8f, 2f };

    /// <summary>
    /// While one animation runs, a new request is dropped, not queued.
    /// </summary>
    private void startArrowAction(int from, int to)
    {
        if (isInArrowAction) return;

        isInArrowAction = true;
        StartCoroutine(arrowAction(from,to));
    }

    /// <summary>
    /// Waits one frame, then reveals each tick from index from to index to inclusive, 0.2 seconds
    /// apart.
    /// </summary>
    IEnumerator arrowAction(int from, int to)
    {
        yield return null;
        for (int i = from; i <= to; i++)
        {
            float time = 0.2f;
            while (time > 0)
            {
                time -= Time.deltaTime;
                yield return null;
            }
            result_tick[i].alpha = 1;
        }
        isInArrowAction = false;
    }

    /// <summary>
    /// Fills three rows from random names around the player's fastLock. Lock 0 shows three names
    /// with 3, 2, 1; lock 1 puts You third; lock 8 puts You first; any other lock puts You in the
    /// middle, so lock 4 shows 5, 4, 3.
    /// </summary>
    void setRank()
    {
        int currentLock = SingletonObject<GameAttribute>.instance.getInt(GameAttribute.DataType.fastLock);

        List<ScreenName> names = Model.Instance.getNames();
        if (names == null) return;

        // Random.Range with int bounds excludes the upper bound, so any entry can be chosen and
        // the same name can appear twice.
        string first = names[UnityEngine.Random.Range(0, names.Count)].name;
        string second = names[UnityEngine.Random.Range(0, names.Count)].name;
        
        if (currentLock == 0)
        {
            rank_user_name[0].text = first;
            rank_result_count[0].text = "3";

            rank_user_name[1].text = second;
            rank_result_count[1].text = "2";

            rank_user_name[2].text = names[UnityEngine.Random.Range(0, names.Count)].name;
            rank_result_count[2].text = "1";
        }
        else if (currentLock == 1)
        {
            rank_user_name[0].text = first;
            rank_result_count[0].text = (currentLock + 2) + string.Empty;

            rank_user_name[1].text = second;
            rank_result_count[1].text = (currentLock + 1) + string.Empty;

            rank_user_name[2].text = "You";
            rank_result_count[2].text = currentLock + string.Empty;
        }
        else if (currentLock == 8)
        {
            rank_user_name[0].text = "You";
            rank_result_count[0].text = currentLock + string.Empty;

            rank_user_name[1].text = first;
            rank_result_count[1].text = (currentLock - 1) + string.Empty;

            rank_user_name[2].text = second;
            rank_result_count[2].text = (currentLock - 2) + string.Empty;
        }
        else
        {
            rank_user_name[0].text = first;
            rank_result_count[0].text = (currentLock + 1) + string.Empty;

            rank_user_name[1].text = "You";
            rank_result_count[1].text = currentLock + string.Empty;

            rank_user_name[2].text = second;
            rank_result_count[2].text = (currentLock - 1) + string.Empty;
        }
    }

    /// <summary>
    /// Finds the row whose id is 1000 plus levelCount and removes it from the given list, so each
    /// row is returned once per list; null when absent.
    /// </summary>
    private Fast findFast(List<Fast> fasts, int levelCount)
    {
        for (int i = 0; i < fasts.Count; i++)
        {
            if (fasts[i].id == 1000 + levelCount)
            {
                Fast fast = fasts[i];
                fasts.RemoveAt(i);
                return fast;
            }
        }

        return null;
    }

    /// <summary>
    /// A row shows gems when its gold reward is 0 and gold otherwise; null rows and indexes at or
    /// past rank_count are ignored.
    /// </summary>
    private void setResultData(int index, Fast f, bool isComplete)
    {
        if (f == null || index >= rank_count) return;

        result_level_text[index].text = "Level" + (index + 1);
        result_tick[index].alpha = isComplete ? 1 : 0;
        result_count_text[index].text = f.fast_gold == 0 ? f.fast_diamond.ToString() : f.fast_gold.ToString();
        result_icon[index].SetAtlasSprite(f.fast_gold == 0 ? result_gem_icon : result_gold_icon);
    }

    public void inPause()
    {

    }

    public void showLoadingStart()
    {
        hideOrShowButton(false);
        SetLoadingPercentage(0);
        GameObjectPool.Instance.Find("loadingpanel").SetActiveRecursively(true);
        LoadingTextTool.refreshLoadingText();
    }

    /// <summary>
    /// True from showLoading until the loading coroutine finishes.
    /// </summary>
    public bool isInLoading = true;
    /// <summary>
    /// Pauses the run and shows the bar at 90 percent; the loading coroutine decides whether play
    /// resumes.
    /// </summary>
    public void showLoading()
    {
        DoodlePlatform.HideFeatureview();
        isInLoading = true;
        SingletonScript<FastAttribute>.Instance.isPaused = true;
        SetLoadingPercentage(90);
        GameObjectPool.Instance.Find("loadingpanel").SetActiveRecursively(true);
        LoadingTextTool.refreshLoadingText();
        StartCoroutine(loading());
    }

    /// <summary>
    /// Holds at 90 percent for a second, fills to 100 over the next second, then holds one more
    /// second before hiding the panel; halfway through the fill, time is 0.5 and the bar shows 95.
    /// </summary>
    IEnumerator loading()
    {
        float time = 1f;
        while (time > 0)
        {
            time -= Time.deltaTime;
            yield return null;
        }
        while (time < 1)
        {
            time += Time.deltaTime;
            SetLoadingPercentage((int)(90 + 10 * time));
            yield return null;
        }
        time = 1;
        while (time > 0)
        {
            time -= Time.deltaTime;
            yield return null;
        }
        GameObjectPool.Instance.Find("loadingpanel").SetActiveRecursively(false);
        SetLoadingPercentage(0);


        // With fastCount below 3 on level 1 the tutorial shows and the run stays paused; otherwise
        // play resumes.
        if (SingletonObject<GameAttribute>.instance.getInt(GameAttribute.DataType.fastCount, 0) < 3 && SingletonObject<LevelTag>.instance.levelId == 1)
        {
            displayTutorial(true);
            SingletonScript<FastAttribute>.Instance.isPaused = true;
            hideOrShowButton(false);
        }
        else{
            displayTutorial(false);
            SingletonScript<FastAttribute>.Instance.isPaused = false;
        }

        LoadingTextTool.randomTip();

        isInLoading = false;
        yield return null;
    }

    public void displayTutorial(bool isShow)
    {
        if (tutorial_root != null) tutorial_root.SetActiveRecursively(isShow);
        hideOrShowButton(!isShow);
        isShowingTutoriao = isShow;
    }

    bool isInSaveMeClock = false;
    bool isShow;
    public bool isShowingTutoriao = false;
    UIStretch loading_progress;
    UIAnchor mushroom;
    /// <summary>
    /// Binds the bar and the mushroom marker on first use. At 100 percent the bar spans 0.465 of
    /// its parent and the marker sits at 0.97; below 8 percent the marker stays at 0.08. At 50 the
    /// bar is 0.2325 and the marker 0.485.
    /// </summary>
    void SetLoadingPercentage(int displayProgress)
    {
        if (loading_progress == null || mushroom == null)
        {
            loading_progress = GameObject.Find("UI Root/Camera/Anchor/loadingpanel/loading_progress_bg/loading_progress").GetComponent<UIStretch>();
            mushroom = GameObject.Find("UI Root/Camera/Anchor/loadingpanel/loading_progress_bg/mushroom").GetComponent<UIAnchor>();
        }

        loading_progress.relativeSize.x = 0.465f * (displayProgress / 100f);
        if (displayProgress < 8)
        {
            mushroom.relativeOffset.x = 0.08f;
        }
        else
        {
            mushroom.relativeOffset.x = (displayProgress / 100f) * 0.97f;
        }
    }

    public void inSaveme()
    {
        saveme_gem_count.text = SingletonObject<GameAttribute>.instance.getInt(GameAttribute.DataType.gem) + string.Empty;
        // The cost doubles with each exponent step, so saveMeExponent 3 shows 8 gems.
        saveme_gem_cost_text.text = (int)Mathf.Pow(2, SingletonScript<FastAttribute>.Instance.saveMeExponent) + string.Empty;
        if (!isInSaveMeClock)
        {
            // Starting by name lets stopSaveMeClock stop it with the same string.
            StartCoroutine("savemeClock");
        }
        hideOrShowButton(false);
    }

    /// <summary>
    /// Five-second countdown that only advances while the save-me state is current, so leaving that
    /// state freezes it; at zero it returns to the previous state and shows the results.
    /// </summary>
    IEnumerator savemeClock()
    {
        isInSaveMeClock = true;
        float time = 5f;
        while (time > 0)
        {
            if (DoodleGameUIManager.Instance.CurrentState is SavemeState)
            {
                time -= Time.deltaTime;
                timer_progress.fillAmount = time / 5f;
            }
            yield return null;
        }

        isInSaveMeClock = false;
        DoodleGameUIManager.Instance.Last();
        UIMangerForFast.instance.fastResult();
    }

    /// <summary>
    /// Cancels the countdown before it reaches fastResult; clearing the flag lets the next inSaveme
    /// start a new five-second clock.
    /// </summary>
    public void stopSaveMeClock()
    {
        StopCoroutine("savemeClock");
        isInSaveMeClock = false;
    }
}
