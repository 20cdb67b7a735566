/*
 * Runs the in-level HUD. It finds its labels, sprites and touch controls once by fixed scene
 * paths, then other game code pushes coin, bullet, health, potion and star values into them.
 * Health changes are animated over half a second from the last displayed value. On Start it runs
 * the loading panel: it holds at 90% for one second, fills to 100% over the next second, then
 * hides the panel and unpauses the level. It also opens and closes the potion shop and shows the
 * fail and success screens.
 */
using UnityEngine;
using System.Collections;
using jalriNor.Unity;

/// <summary>
/// 普通关卡的界面
/// </summary>
public class UIManager : SingletonObject<UIManager>
{
    public float lastPlayerHP;

    /// <summary>
    /// Set on the first initUI call so the scene lookups run only once. Every public refresh method
    /// calls initUI itself, so it works whether or not OnEnable has run yet.
    /// </summary>
    private bool isInited = false;

    private UILabel coinText;
    private UILabel bulletText;
    private UILabel healthText;
    private UISprite health_progress;
    private UILabel levelText;
    private UILabel health_potion_text;
    private UILabel attack_potion_text;
    private UILabel shop_gem_text;

    private GameObject[] game_heads;
    private GameObject[] stars;
    private GameObject health_icon;
    private GameObject attack_icon;
    private GameObject health_potion_button;
    private GameObject attack_potion_button;
    private ZTouchBase[] touchs;

    private PotionNotEnoughUI potionNotEnoughUI;

    private float healthFrom, healthTo;
    private int healthMax;

    public UIManager()
    {
        IsDestroy = true;
    }

    public void OnEnable()
    {
        initUI();
    }

    public void Start()
    {
        showLoading();
    }

    private void initUI()
    {
        if (isInited) return;

        isInited = true;

        string root_path = "UI Root/Camera/Anchor/game（normal)panel";
        string title_path = root_path + "/game（normal)_title";

        coinText = findUI(title_path + "/game（normal)_game_money_number_txt");
        bulletText = findUI(title_path + "/game（normal)_attack_bg/game（normal)_attack_count_txt");
        healthText = findUI(title_path + "/game（normal)_hp_bg/game（normal)_hp_txt");
        health_progress = GameObject.Find(title_path + "/game（normal)_hp_bg/game（normal)_hp_progress").GetComponent<UISprite>();
        levelText = findUI(title_path + "/game（normal)_character_level_bg/game（normal)_character_level_txt");
        health_icon = GameObject.Find(title_path + "/game（normal)_hp_bg/game（normal)_hp_icon");
        attack_icon = GameObject.Find(title_path + "/game（normal)_attack_bg/game（normal)_attack_icon");

        game_heads = new GameObject[3];
        stars = new GameObject[3];
        // Arrays are indexed from 0, while the scene object names count from 1 to 3.
        for (int i = 0; i < 3; i++)
        {
            game_heads[i] = GameObject.Find(title_path + "/game（normal)_character" + (i + 1) + "_head_bg");
            stars[i] = GameObject.Find(title_path + "/game（normal)_star" + (i + 1));
        }

        health_potion_button = GameObject.Find(root_path + "/game（normal)_item1_button");
        attack_potion_button = GameObject.Find(root_path + "/game（normal)_item2_button");
        health_potion_text = findUI(root_path + "/game（normal)_item1_button/game（normal)_item1_count_txt");
        attack_potion_text = findUI(root_path + "/game（normal)_item2_button/game（normal)_item2_count_txt");

        touchs = new ZTouchBase[3];
        touchs[0] = GameObject.Find(root_path + "/JoyStick").GetComponent<ZTouchBase>();
        touchs[1] = GameObject.Find(root_path + "/Jump").GetComponent<ZTouchBase>();
        touchs[2] = GameObject.Find(root_path + "/Attack").GetComponent<ZTouchBase>();

        // This object may be absent from the scene, so shop_gem_text can stay null and
        // refreshShopGem checks for that.
        GameObject shop_gem = GameObject.Find("UI Root/Camera/Anchor/diamondpanel/Diamond_icon/Diamond_money2_number_txt ");
        if (shop_gem != null)
        {
            shop_gem_text = shop_gem.GetComponent<UILabel>();
        }
    }

    UILabel findUI(string path)
    {
        // Throws if nothing exists at the path, because GameObject.Find then returns null.
        return GameObject.Find(path).GetComponent<UILabel>();
    }

    /// <summary>
    /// 显示或隐藏摇杆和按钮
    /// </summary>
    public void hideOrShowButton(bool p)
    {
        if (!isInited) initUI();

        for (int i = 0; i < touchs.Length; i++)
        {
            touchs[i].SetActiveRecursively(p);
        }
    }

    public void showHead(int playerid, int lv)
    {
        if (!isInited) initUI();

        for (int i = 0; i < 3; i++)
        {
            // playerid is 1-based. Every head except the one for that character is destroyed, not
            // merely hidden.
            if (playerid != i + 1) Destroy(game_heads[i]);
        }
        levelText.text = lv + string.Empty;
    }

    public void refreshCoin(int obtainedCoin)
    {
        if (!isInited) initUI();

        coinText.text = obtainedCoin + string.Empty;
    }

    public void refreshBullet(int count)
    {
        if (!isInited) initUI();

        bulletText.text = count + string.Empty;
    }

    public void refreshHealth(float hp, int maxHp)
    {
        if (!isInited) initUI();

        // The text truncates hp, so 37.8 of 100 shows "37/100", while the bar animates from
        // lastPlayerHP toward the exact value.
        healthText.text = (int)hp + "/" + maxHp;
        healthFrom = lastPlayerHP;
        healthTo = hp;
        healthMax = maxHp;
        // Stopping by name needs the coroutine to be started by name too. This cuts off a running
        // transition, so the new one starts from whatever lastPlayerHP it had reached.
        StopCoroutine("healthAction");
        StartCoroutine("healthAction");
    }

    //血条从上次的血量过渡到当前血量
    IEnumerator healthAction()
    {
        // Example: going from 80 to 50 with a maximum of 100, after 0.25 s lastPlayerHP is 65 and
        // the fill is 0.65. Each frame's value is written back to lastPlayerHP.
        float time = 0;
        while (time < 0.5f)
        {
            time += Time.deltaTime;
            lastPlayerHP = Mathf.Lerp(healthFrom, healthTo, time / 0.5f);
            health_progress.fillAmount = lastPlayerHP / healthMax;
            yield return null;
        }
        // Ends on the exact target and stores it as lastPlayerHP, so the next refreshHealth
        // transition starts from there.
        health_progress.fillAmount = healthTo / healthMax;
        lastPlayerHP = healthTo;
    }

    public void refreshPotion()
    {
        if (!isInited) initUI();

        // A non-zero "infinite" flag replaces the count with the word "infinite"; each potion type
        // is checked separately.
        if (SingletonObject<GameAttribute>.instance.getInt(GameAttribute.DataType.healthPotionInfinite) == 0)
        {
            health_potion_text.text = SingletonObject<GameAttribute>.instance.getInt(GameAttribute.DataType.healthPotion) + string.Empty;
        }
        else
        {
            health_potion_text.text = "infinite";
        }

        if (SingletonObject<GameAttribute>.instance.getInt(GameAttribute.DataType.atkPotionInfinite) == 0)
        {
            attack_potion_text.text = SingletonObject<GameAttribute>.instance.getInt(GameAttribute.DataType.atkPotion) + string.Empty;
        }
        else
        {
            attack_potion_text.text = "infinite";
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

    public void initStars()
    {
        if (!isInited) initUI();

        for (int i = 0; i < stars.Length; i++)
        {
            stars[i].SetActiveRecursively(false);
        }
    }

    public void addStar(int index)
    {
        // The index is 0 to 2. Unlike the other methods this does not call initUI, so initUI or
        // initStars must have run first.
        stars[index].SetActiveRecursively(true);
    }

    /// <summary>
    /// 药水不足，打开购买界面
    /// </summary>
    public void notEnoughPotion(bool isHealth)
    {
        // Shows the pooled HPpanel and creates and initialises the helper once, on first use. It
        // then pauses the level and hides the controls; closePotionShop reverses the panel, pause
        // and controls.
        PotionNotEnoughUI.isShowHpPotion = isHealth;
        GameObjectPool.Instance.Find("HPpanel").SetActiveRecursively(true);
        if (potionNotEnoughUI == null)
        {
            potionNotEnoughUI = new PotionNotEnoughUI();
            potionNotEnoughUI.init();
        }
        potionNotEnoughUI.inPotionNotEnoughUI();
        SingletonScript<LevelAttribute>.Instance.isPaused = true;
        hideOrShowButton(false);
    }

    public void closePotionShop()
    {
        GameObjectPool.Instance.Find("HPpanel").SetActiveRecursively(false);
        SingletonScript<LevelAttribute>.Instance.isPaused = false;
        hideOrShowButton(true);
    }

    //复活后恢复按钮和药水
    public void saveMe()
    {
        hideOrShowButton(true);
        refreshPotion();
    }

    public void normalFail()
    {
        hideOrShowButton(false);
        SingletonScript<DoodleGameUIManager>.Instance.Next(DoodleGameUIManager.STATE_SAVEME);
    }

    /// <summary>
    /// 过关：结算金币和经验，显示胜利界面
    /// </summary>
    public void normalSucceed()
    {
        GameAttribute.showAd();
        hideOrShowButton(false);

        LevelAttribute attribute = SingletonScript<LevelAttribute>.Instance;
        // The reward is coins picked up plus the level's mission gold. For example, 23 + 50 = 73
        // is added to the saved gold and shown on the success panel.
        int coin = attribute.obtainedCoin + attribute.level.mission_gold;
        int currentCharacter = SingletonObject<GameAttribute>.instance.getInt(GameAttribute.DataType.currentCharacter);
        SingletonObject<GameAttribute>.instance.addGold(coin);
        SingletonObject<GameAttribute>.instance.addExp(currentCharacter, attribute.level.mission_EXP);

        //教程进度
        int tutorial = SingletonObject<GameAttribute>.instance.getInt(GameAttribute.DataType.tutorial);
        // A tutorial level returns straight to MainUI with no success panel, moving the tutorial
        // step from 1 to 2 only if it was 1. The step moves from 3 to 4 only after a non-boss
        // level with id 2.
        if (SingletonObject<LevelTag>.instance.isTutorial)
        {
            //教程结束：直接回到主界面，显示普通模式的提示
            if (tutorial == 1)
            {
                SingletonObject<GameAttribute>.instance.setInt(GameAttribute.DataType.tutorial, 2);
            }
            DoodleGameUIManager.isBack = false;
            UIHandler.loadLevel("MainUI");
            return;
        }
        if (!SingletonObject<LevelTag>.instance.isBoss && SingletonObject<LevelTag>.instance.levelId == 2 && tutorial == 3)
        {
            SingletonObject<GameAttribute>.instance.setInt(GameAttribute.DataType.tutorial, 4);
        }

        GameObjectPool.Instance.Find("successpanel").SetActiveRecursively(true);
        findUI("UI Root/Camera/Anchor/successpanel/success_money_number_txt").text = coin + string.Empty;
        findUI("UI Root/Camera/Anchor/successpanel/success_exp_number_txt").text = attribute.level.mission_EXP + string.Empty;
        for (int i = 0; i < 3; i++)
        {
            // Star i is shown when i is below starCount; a count of 2 shows the first two and
            // hides the third.
            GameObject.Find("UI Root/Camera/Anchor/successpanel/success_star" + (i + 1)).SetActiveRecursively(i < attribute.starCount);
        }
    }

    public Vector3 getHealthPotionPosition()
    {
        // These position getters use fields filled by initUI and do not call it themselves.
        return health_potion_button.transform.position;
    }

    public Vector3 getHealthPosition()
    {
        return health_icon.transform.position;
    }

    public Vector3 getAttackPotionPosition()
    {
        return attack_potion_button.transform.position;
    }

    public Vector3 getAttackPosition()
    {
        return attack_icon.transform.position;
    }

    public void showLoadingStart()
    {
        hideOrShowButton(false);
        GameObjectPool.Instance.Find("loadingpanel").SetActiveRecursively(true);
        SetLoadingPercentage(0);
        LoadingTextTool.refreshLoadingText();
    }

    /// <summary>
    /// Stays true from showLoading until the loading coroutine has finished and unpaused the level.
    /// </summary>
    public bool isInLoading = true;
    public void showLoading()
    {
        DoodlePlatform.HideFeatureview();
        isInLoading = true;
        SingletonScript<LevelAttribute>.Instance.isPaused = true;
        GameObjectPool.Instance.Find("loadingpanel").SetActiveRecursively(true);
        // The panel opens at 90%, not 0, and the loading coroutine animates only the last tenth.
        SetLoadingPercentage(90);
        LoadingTextTool.refreshLoadingText();
        StartCoroutine(loading());
    }

    IEnumerator loading()
    {
        // First phase: time counts down from 1 to at or below 0 while the bar holds at 90%.
        float time = 1f;
        while (time > 0)
        {
            time -= Time.deltaTime;
            yield return null;
        }
        // Second phase: time counts back up to 1, giving (int)(90 + 10 * time), so time 0.55 shows
        // 95.
        while (time < 1)
        {
            time += Time.deltaTime;
            SetLoadingPercentage((int)(90 + 10 * time));
            yield return null;
        }
        // Afterwards the bar is reset to 0 for the next use, the level is unpaused and a new tip
        // is chosen.
        GameObjectPool.Instance.Find("loadingpanel").SetActiveRecursively(false);
        SetLoadingPercentage(0);
        SingletonScript<LevelAttribute>.Instance.isPaused = false;
        LoadingTextTool.randomTip();
        isInLoading = false;
    }

    UIStretch loading_progress;
    UIAnchor mushroom;
    void SetLoadingPercentage(int displayProgress)
    {
        // The two components are cached and looked up again if either compares as null, which in
        // Unity includes destroyed objects.
        if (loading_progress == null || mushroom == null)
        {
            loading_progress = GameObject.Find("UI Root/Camera/Anchor/loadingpanel/loading_progress_bg/loading_progress").GetComponent<UIStretch>();
            mushroom = GameObject.Find("UI Root/Camera/Anchor/loadingpanel/loading_progress_bg/mushroom").GetComponent<UIAnchor>();
        }

        // 0.465 is the bar's full relative width, so 50% gives 0.2325.
        loading_progress.relativeSize.x = 0.465f * (displayProgress / 100f);
        // Below 8% the mushroom is held at 0.08; from 8% it follows 0.97 of the percentage, so 50
        // gives 0.485.
        if (displayProgress < 8)
        {
            mushroom.relativeOffset.x = 0.08f;
        }
        else
        {
            mushroom.relativeOffset.x = (displayProgress / 100f) * 0.97f;
        }
    }
}
