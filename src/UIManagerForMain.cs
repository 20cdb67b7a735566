/*
 * Runs the main-menu screens: it finds every label and widget by fixed scene paths, keeps them in
 * step with the values stored in GameAttribute, and forwards shop, upgrade, level and daily
 * actions to the ShopUI, UpgradeUI, LevelUI and DailyUI helpers it builds. Unity calls Awake, then
 * OnEnable (initUI), then Start, so every lookup and helper exists before Start launches the
 * clocks and the loading overlay. Four coroutines, started and restarted by name, count down
 * energy regeneration, the fast-mode cooldown, the LTO offer window and a periodic daily check. A
 * separate model camera renders three character models, hats or potions into a UITexture, and
 * showRenderUI keeps one of those groups visible at a time.
 */
using UnityEngine;
using System.Collections;
using jalriNor.Unity;

public class UIManagerForMain : SingletonObject<UIManagerForMain>
{


    /// <summary>
    /// Replaced by new arrays in initUI. Gem and gold labels get six slots: the upgrade, shop, main
    /// and level title bars, then the coin and diamond panels. The refresh methods write the same
    /// text into every slot.
    /// </summary>
    public UILabel[] gemLabels;
    public UILabel[] goldLabels;
    /// <summary>
    /// Four slots, one for each title bar, in the same panel order as the gem and gold arrays. Slot
    /// i here and slot i in energyTimeLabels belong to the same panel.
    /// </summary>
    public UILabel[] energyLabels;
    public UILabel[] energyTimeLabels;



    /// <summary>
    /// These overlays mark a switch as off: each is shown when its stored switch value is 0.
    /// </summary>
    public GameObject music_close;
    public GameObject sound_close;
    public GameObject notify_close;

    /// <summary>
    /// Rebuilt with new and init on every OnEnable, so any values set in the inspector are
    /// replaced.
    /// </summary>
    public ShopUI shopUI;
    public UpgradeUI upgradeUI;
    public LevelUI levelUI;
    public DailyUI  dailyUI;
    public GameObject fast_lock_ui;


    //3 players
    private GameObject[] players;

    /// <summary>
    /// Groups under the model camera. showRenderUI turns all three off and then turns on at most
    /// one.
    /// </summary>
    private GameObject playerRoot;
    private GameObject hatRoot;
    private GameObject itemRoot;

    //render player camera
    private GameObject renderUICamera;

    //fast time ready
    public GameObject main_fast_ready;

    //show my character
    public UILabel main_player_name;
    /// <summary>
    /// Shows the level of the selected character and is filled by refreshPlayerUI.
    /// </summary>
    public UILabel main_palyer_lv;
    public UILabel main_level_progress_text;
    //Fast Time Left
    public UILabel fastTimeLeft;


    //upgrade button scale
    public TweenScale main_upgrade_btn_scale;
    /// <summary>
    /// The tutorial at step 5 swaps these two components: it turns off the press-scale and runs the
    /// looping tween in its place.
    /// </summary>
    public UIButtonScale main_upgrade_uibtn_scale;


    //credits
    public GameObject setting_credits;

    /// <summary>
    /// quit_state moves these anchors between an in position and an out position.
    /// </summary>
    public UIAnchor quit_buttons;
    public UIAnchor quit_title;

    /// <summary>
    /// The LTO button is hidden once the stored show flag is not 1 or its countdown runs out. Both
    /// time labels get the same hh:mm:ss text.
    /// </summary>
    public GameObject LTO;
    public UILabel LTOTime;
    public UILabel LTOTimeInPanel;


    public GameObject dailyIcon;


    /// <summary>
    /// Static, so it is shared across scene loads. The loading coroutine opens the daily screen on
    /// its own only when this is true.
    /// </summary>
    public static bool canShowDaily = false;


    /// <summary>
    /// Shows one third of the model camera image, the third that matches the selected character.
    /// </summary>
    public UITexture main_player;

    //tutorial normal
    public GameObject tutorialNormalUI;
    public GameObject tutorialFastUI;


    /// <summary>
    /// Copied in Awake before any tutorial change, so the looping pulse at step 5 reuses the
    /// button's own curve.
    /// </summary>
    public AnimationCurve aCurve;


    //MoreGame Red
    public GameObject moreGameRedMain;



    /// <summary>
    /// World positions of the currency icons, read once per enable. They are the end points of the
    /// coin and gem fly animations.
    /// </summary>
    public Vector3 coin_position;
    public Vector3 gem_position;
    public Vector3 energy_position;





    /// <summary>
    /// Filled by inEnergyBuy with the missing energy and its gem price.
    /// </summary>
    public UILabel buy_energy_text;
    public UILabel buy_energy_gem_cost_text;



    /// <summary>
    /// The boss reward panel. levelRewardAction replays the tweens on its two icons.
    /// </summary>
    public GameObject level_boss_reward;
    public GameObject level_boss_reward_gold_icon;
    public GameObject level_boss_reward_gem_icon;


    //New Message 
    public GameObject level_upgrade_red;
    /// <summary>
    /// The main and level dots follow isShowUpgrageRed, and upgrade_red follows
    /// isShowUpgradeButtonRed.
    /// </summary>
    public GameObject main_upgrade_red;
    public GameObject upgrade_red;


    //upgrade button show red
    public bool isShowUpgrageRed = false;
    /// <summary>
    /// Both flags are set by initUpgradeRedBool. inUpgrade clears the first and pressUpgradeButton
    /// clears the second.
    /// </summary>
    public bool isShowUpgradeButtonRed = true;
    /// <summary>
    /// useTouch on this camera is switched by cancelTouch and openTouch.
    /// </summary>
    public UICamera uicamera;

    /// <summary>
    /// Finds the upgrade button components here so their animation curve can be saved into aCurve
    /// before refreshTutorialInMain changes the tween. initUI looks the same components up again
    /// later.
    /// </summary>
    public void Awake()
    {

        base.Awake();

        main_upgrade_btn_scale = GameObject.Find("UI Root/Camera/Anchor/mainpanel/main_upgrade_button").GetComponent<TweenScale>();
        main_upgrade_uibtn_scale = GameObject.Find("UI Root/Camera/Anchor/mainpanel/main_upgrade_button").GetComponent<UIButtonScale>();
        aCurve = main_upgrade_btn_scale.animationCurve;

    }
    /// <summary>
    /// Rebuilds every lookup and helper each time the object becomes active, not only the first
    /// time.
    /// </summary>
    public void OnEnable()
    {

        initUI();

    }
    public void Start()
    {

        // Energy is refreshed before startClock so the energy clock's first pass reads current
        // values.
        SingletonObject<GameAttribute>.instance.refreshEnergy();
        startClock();

        showLoading();

        // Subscribes to platform messages so a closed fullscreen ad or an app resume reaches
        // onFullAdClose.
        UnityHandler.Instance.onHandle += onFullAdClose;

        // dailyUI exists at this point because OnEnable, which creates it, runs before Start.
        dailyUI.addListener();
        initUpgradeRedBool();

    }

    private void initUpgradeRedBool()
    {
        // Both dots show when the gold is enough for the next level. For example, a cost of 500
        // with 800 gold gives true, and 900 with 800 gives false.
        isShowUpgradeButtonRed = SingletonObject<GameAttribute>.instance.levelUpCost() <= SingletonObject<GameAttribute>.instance.getInt(GameAttribute.DataType.gold);
        isShowUpgrageRed = isShowUpgradeButtonRed;
    }

    private void initUI()
    {
        gemLabels = new UILabel[6];
        goldLabels = new UILabel[6];
        energyLabels = new UILabel[4];
        energyTimeLabels = new UILabel[4];

        energyLabels[0] = findUI("UI Root/Camera/Anchor/upgradepanel/title/energy_bg/energy_count_txt");
        energyTimeLabels[0] = findUI("UI Root/Camera/Anchor/upgradepanel/title/energy_bg/energy_time_txt");

        gemLabels[0] = findUI("UI Root/Camera/Anchor/upgradepanel/title/money1_bg/money1_number_txt");
        goldLabels[0] = findUI("UI Root/Camera/Anchor/upgradepanel/title/money2_bg/money2_number_txt");


        energyLabels[1] = findUI("UI Root/Camera/Anchor/shoppanel/title/energy_bg/energy_count_txt");
        energyTimeLabels[1] = findUI("UI Root/Camera/Anchor/shoppanel/title/energy_bg/energy_time_txt");
        gemLabels[1] = findUI("UI Root/Camera/Anchor/shoppanel/title/money1_bg/money1_number_txt");
        goldLabels[1] = findUI("UI Root/Camera/Anchor/shoppanel/title/money2_bg/money2_number_txt");
        energyLabels[2] = findUI("UI Root/Camera/Anchor/mainpanel/title/energy_bg/energy_count_txt");
        energyTimeLabels[2] = findUI("UI Root/Camera/Anchor/mainpanel/title/energy_bg/energy_time_txt");
        gemLabels[2] = findUI("UI Root/Camera/Anchor/mainpanel/title/money1_bg/money1_number_txt");
        goldLabels[2] = findUI("UI Root/Camera/Anchor/mainpanel/title/money2_bg/money2_number_txt");

        energyLabels[3] = findUI("UI Root/Camera/Anchor/levelpanel/title/energy_bg/energy_count_txt");
        energyTimeLabels[3] = findUI("UI Root/Camera/Anchor/levelpanel/title/energy_bg/energy_time_txt");
        gemLabels[3] = findUI("UI Root/Camera/Anchor/levelpanel/title/money1_bg/money1_number_txt");
        goldLabels[3] = findUI("UI Root/Camera/Anchor/levelpanel/title/money2_bg/money2_number_txt");

        // In the coin and diamond panels the gem array takes the money2 label and the gold array
        // takes money1, the opposite of the title bars.
        gemLabels[4] = findUI("UI Root/Camera/Anchor/coinpanel/coin_icon/coin_money2_number_txt ");
        goldLabels[4] = findUI("UI Root/Camera/Anchor/coinpanel/coin_icon/coin_money1_number_txt");

        gemLabels[5] = findUI("UI Root/Camera/Anchor/diamondpanel/Diamond_icon/Diamond_money2_number_txt ");
        goldLabels[5] = findUI("UI Root/Camera/Anchor/diamondpanel/Diamond_icon/Diamond_money1_number_txt");

        // Each helper is created and initialized right away, so the state-entry methods below can
        // call it without a null check.
        shopUI = new ShopUI();
        shopUI.init();
        upgradeUI = new UpgradeUI();
        upgradeUI.init();
        levelUI = new LevelUI();
        levelUI.init();
        dailyUI = new DailyUI();
        dailyUI.init();


        // One entry per character: index i holds player0(i+1), so character id n is at index n-1.
        players = new GameObject[3];
        for (int i = 0; i < 3; ++i)
        {
            players[i] = GameObject.Find("ModelCamera/players/player0" + (i + 1));
        }
        playerRoot = GameObject.Find("ModelCamera/players");
        hatRoot = GameObject.Find("ModelCamera/hats");
        itemRoot = GameObject.Find("ModelCamera/potions");
        renderUICamera = GameObject.Find("ModelCamera");



        //show my character
        main_player = GameObject.Find("UI Root/Camera/Anchor/mainpanel/main_playername/playerUI").GetComponent<UITexture>();
        fastTimeLeft = GameObject.Find("UI Root/Camera/Anchor/mainpanel/main_fast_mode/main_timeleft_txt").GetComponent<UILabel>();
        main_fast_ready = GameObject.Find("UI Root/Camera/Anchor/mainpanel/main_fast_mode/main_fast_ready");
        main_player_name = GameObject.Find("UI Root/Camera/Anchor/mainpanel/main_playername/main_playername_txt").GetComponent<UILabel>();
        main_palyer_lv = GameObject.Find("UI Root/Camera/Anchor/mainpanel/main_playername/main_character_level_bg/main_character_level_txt").GetComponent<UILabel>();
        main_level_progress_text = GameObject.Find("UI Root/Camera/Anchor/mainpanel/main_normal_mode/main_currentprogress_number_txt").GetComponent<UILabel>();


        LTO = GameObject.Find("UI Root/Camera/Anchor/mainpanel/main_specialoffer_button");
        LTOTime = GameObject.Find("UI Root/Camera/Anchor/mainpanel/main_specialoffer_button/main_specialoffer_button_txt").GetComponent<UILabel>();
        LTOTimeInPanel = GameObject.Find("UI Root/Camera/Anchor/specialofferpanel/specialoffer_success/specialoffer_Value/specialoffer_Only_txt").GetComponent<UILabel>();


        dailyIcon = GameObject.Find("UI Root/Camera/Anchor/mainpanel/main_dailyreward_button");





        //setting
        music_close = GameObject.Find("UI Root/Camera/Anchor/settingpanel/setting_setting/setting_music_button/setting_music_close_bg");
        sound_close = GameObject.Find("UI Root/Camera/Anchor/settingpanel/setting_setting/setting_sound_button/setting_sound_close_bg");
        notify_close = GameObject.Find("UI Root/Camera/Anchor/settingpanel/setting_setting/setting_notify_switch_button/setting_notify_close_bg");


        // The same two components Awake found, looked up again on each enable.
        main_upgrade_btn_scale = GameObject.Find("UI Root/Camera/Anchor/mainpanel/main_upgrade_button").GetComponent<TweenScale>();
        main_upgrade_uibtn_scale = GameObject.Find("UI Root/Camera/Anchor/mainpanel/main_upgrade_button").GetComponent<UIButtonScale>();


        setting_credits = GameObject.Find("UI Root/Camera/Anchor/settingpanel/setting_credits");

        quit_buttons = GameObject.Find("UI Root/Camera/Anchor/quitpanel/buttons").GetComponent<UIAnchor>();
        quit_title = GameObject.Find("UI Root/Camera/Anchor/quitpanel/quit_title").GetComponent<UIAnchor>();




        // Snapshot of the icon positions, used later as targets for the flying coins and gems.
        gem_position = GameObject.Find("UI Root/Camera/Anchor/upgradepanel/title/money1_bg/money1_icon").transform.position;
        coin_position = GameObject.Find("UI Root/Camera/Anchor/upgradepanel/title/money2_bg/money2_icon").transform.position;
        energy_position = GameObject.Find("UI Root/Camera/Anchor/mainpanel/title/energy_bg/energy_icon").transform.position;




        moreGameRedMain = GameObject.Find("UI Root/Camera/Anchor/mainpanel/main_moregames_button/main_moregames_red");







        buy_energy_gem_cost_text = GameObject.Find("UI Root/Camera/Anchor/energypanel/energy_buybtn/buy_energy_button/energy_diamond_count_txt").GetComponent<UILabel>();
        buy_energy_text = GameObject.Find("UI Root/Camera/Anchor/energypanel/buy_energy_txt").GetComponent<UILabel>();


        uicamera = GameObject.Find("UI Root/Camera").GetComponent<UICamera>();




        level_boss_reward = GameObject.Find("UI Root/Camera/Anchor/levelpanel/level_boss_reward");
        level_boss_reward_gem_icon = GameObject.Find("UI Root/Camera/Anchor/levelpanel/level_boss_reward/level_gem_reward/level_reward_gem_icon");
        level_boss_reward_gold_icon = GameObject.Find("UI Root/Camera/Anchor/levelpanel/level_boss_reward/level_gold_reward/level_reward_gold_icon");





        fast_lock_ui = GameObject.Find("UI Root/Camera/Anchor/mainpanel/main_fast_mode/main_fast_lock");


        //New Message 
        main_upgrade_red = GameObject.Find("UI Root/Camera/Anchor/mainpanel/main_upgrade_button/main_upgrade_red");
        level_upgrade_red = GameObject.Find("UI Root/Camera/Anchor/levelpanel/level_upgrade_btn/level_upgrade_red");
        upgrade_red = GameObject.Find("UI Root/Camera/Anchor/upgradepanel/upgrade_property_bg/upgrade_profile_tag/upgrade_btn/upgrade_button_red");
    }

    //new message
    public void refreshUpgradeRed()
    {
        // SetActiveRecursively also turns the children of each dot on or off.
        main_upgrade_red.SetActiveRecursively(isShowUpgrageRed);
        level_upgrade_red.SetActiveRecursively(isShowUpgrageRed);
        upgrade_red.SetActiveRecursively(isShowUpgradeButtonRed);
    }

    public void cancelTouch()
    {
        // Turns off touch input on the UI camera. Nothing happens if the camera was not found.
        if (uicamera != null)
        {
            uicamera.useTouch = false;
        }
    }

    public void openTouch()
    {
        if (uicamera != null)
        {
            uicamera.useTouch = true;
        }
    }

    /// <summary>
    /// Turns the model camera on and hides all three model groups, then shows only the group asked
    /// for. The non case turns the camera off again. Every case ends with a shop info refresh.
    /// </summary>
    private void showRenderUI(RenderUIType type)
    {
        renderUICamera.active = true;
        playerRoot.SetActiveRecursively(false);
        hatRoot.SetActiveRecursively(false);
        itemRoot.SetActiveRecursively(false);
        switch (type)
        {
            case RenderUIType.hat:
                hatRoot.SetActiveRecursively(true);
                break;
            case RenderUIType.item:
                itemRoot.SetActiveRecursively(true);
                break;
            case RenderUIType.player:
                playerRoot.SetActiveRecursively(true);
                break;
            case RenderUIType.non:
                renderUICamera.active = false;
                break;
        }

        shopUI.initShopInfo();
    }


    public void inMain()
    {
        // Runs each time the main screen opens. A fastLock below 0 means fast mode is ready, a
        // tutorial step below 4 keeps fast mode locked, and an isShowLTO of 1 shows the offer
        // button.
        refreshTutorialInMain();
        refreshPlayerUI(main_player);
        refreshFastUI(SingletonObject<GameAttribute>.instance.getInt(GameAttribute.DataType.fastLock) < 0);
        refreshFastLock(SingletonObject<GameAttribute>.instance.getInt(GameAttribute.DataType.tutorial) < 4);
        refreshLTOUI(SingletonObject<GameAttribute>.instance.getInt(GameAttribute.DataType.isShowLTO) == 1);
        refreshMoreGameRed();
        refreshNormal();
        refreshUpgradeRed();
    }




    /// <summary>
    /// The lock also stays visible on devices flagged as very low-end, whatever the tutorial step.
    /// </summary>
    private void refreshFastLock(bool p)
    {
        //is tutorial || very low device
        fast_lock_ui.SetActiveRecursively(p || SysInfoManager.IsSysLevelVeryLow);
    }


    public void refreshMoreGameRed()
    {
        // The default of 1 shows the dot when no value has been stored yet.
        if (moreGameRedMain != null)
            moreGameRedMain.SetActiveRecursively(SingletonObject<GameAttribute>.instance.getInt(GameAttribute.DataType.moreGameRed, 1) == 1);
    }


    public bool isNeedRate()
    {
        // A one-shot flag: it is reset to 0 before the prompt is scheduled, so the prompt shows
        // once. The rate screen opens 0.5 s later through Invoke. The true result lets the loading
        // code skip its ad.
        if (SingletonObject<GameAttribute>.instance.getInt(GameAttribute.DataType.isNeedRate) == 1)
        {
            SingletonObject<GameAttribute>.instance.setInt(GameAttribute.DataType.isNeedRate, 0);
            Invoke("showRate", 0.5f);
            return true;
        }
        return false;
    }

    public void showRate()
    {
        SingletonScript<DoodleGameUIManager>.Instance.Next(DoodleGameUIManager.STATE_RATE);
    }

    private void refreshNormal()
    {
        // Writes the progress text, for example "Boss12" for a boss level or page-stage otherwise.
        Evtador.Data.LevelData currentLevel = SingletonObject<GameAttribute>.instance.currentLevel;

        if (currentLevel == null)
        {
            // With no current level stored, the text falls back to the first stage.
            main_level_progress_text.text = "1-1";
            return;
        }
        bool isCurrentBoss = SingletonObject<GameAttribute>.instance.isCurrentBoss;

        if (isCurrentBoss)
        {
            main_level_progress_text.text = "Boss" + currentLevel.id;
        }
        else
        {
            // Five stages per page. For id 7, the page is 6/5+1 = 2 and the stage is 6%5+1 = 2, so
            // the text is getRealPageCount(2) followed by "-2".
            main_level_progress_text.text = LevelIDTool.getRealPageCount((currentLevel.id - 1) / 5 + 1) + "-" + ((currentLevel.id - 1) % 5 + 1);
        }
    }

    private void refreshTutorialInMain()
    {
        // Step 2 shows the normal-mode hint, step 4 shows the fast-mode hint, and step 5 makes the
        // upgrade button pulse.
        int tutorial = SingletonObject<GameAttribute>.instance.getInt(GameAttribute.DataType.tutorial);
        if (tutorialNormalUI == null)
        {
            // Found lazily here because initUI never assigns the tutorial panels.
            tutorialNormalUI = GameObject.Find("UI Root/Camera/Anchor/mainpanel/tutorialnormalpanel");
        }
        tutorialNormalUI.SetActiveRecursively(tutorial == 2);

        if (tutorialFastUI == null)
        {
            tutorialFastUI = GameObject.Find("UI Root/Camera/Anchor/mainpanel/tutorialfastpanel");
        }
        tutorialFastUI.SetActiveRecursively(tutorial == 4);



        if (tutorial == 5)
        {
            main_upgrade_uibtn_scale.enabled = false;
            main_upgrade_btn_scale.enabled = true;

            // Loops the button between its start scale and 1.05 times its size, one second per
            // cycle.
            main_upgrade_btn_scale.to = new Vector3(1.05f, 1.05f, 1.05f);
            main_upgrade_btn_scale.animationCurve = aCurve;
            main_upgrade_btn_scale.style = UITweener.Style.Loop;
            main_upgrade_btn_scale.duration = 1.0f;
        }
        else
        {
            // Outside step 5 the normal press-scale comes back and the pulse stops.
            main_upgrade_uibtn_scale.enabled = true;
            main_upgrade_btn_scale.enabled = false;
        }
    }
    public void inUpgrade()
    {
        // Only the main and level dots are cleared. The dot on the upgrade panel's own button
        // stays until pressUpgradeButton.
        upgradeUI.inUpgrade();
        isShowUpgrageRed = false;
        refreshUpgradeRed();
    }
    public void inShop()
    {
        // Removes the hats from all three models (-1) before the shop shows them.
        for (int i = 0; i < 3; ++i)
        {
            players[i].GetComponent<PlayerUIController>().setCurrentHat(-1);
        }
        showRenderUI(RenderUIType.player);
        shopUI.inShop();

    }
    public void outUIWhoHasPlayerUI()
    {
        // Hides every model group and turns the model camera off.
        showRenderUI(RenderUIType.non);

    }
    public void outUpgrade()
    {
        upgradeUI.outUpgrade();

    }
    public void refreshPlayerUI(UITexture ui)
    {


        // Character ids start at 1. The hat must be within 0..6, or the method returns before
        // changing any widget.
        int currentPlayer = SingletonObject<GameAttribute>.instance.getInt(GameAttribute.DataType.currentCharacter);
        int currentHat = SingletonObject<GameAttribute>.instance.getInt(GameAttribute.DataType.currentHat);
        int lv = (int)SingletonObject<GameAttribute>.instance.characters[currentPlayer - 1].lv;

        if (currentHat < 0 || currentHat > 6 || currentPlayer > 3 || currentPlayer < 0)
        {
            return;
        }

        // Crops the shared render to one third of its width. Character 2 gives x = 1/3, width 1/3.
        ui.uvRect = new Rect((currentPlayer - 1) / 3f, 0, 0.3333333f, 1);
        players[currentPlayer - 1].GetComponent<PlayerUIController>().setCurrentHat(currentHat);
        showRenderUI(RenderUIType.player);
        if (main_palyer_lv != null)
        {
            main_palyer_lv.text = lv + "";
        }

        if (main_player_name != null)
        {
            // Any id outside 1..3 leaves the name as the text "null".
            string name = "null";
            switch (currentPlayer)
            {
                case 1: name = "Mario"; break;
                case 2: name = "Joker King"; break;
                case 3: name = "Mr.Trump"; break;
            }

            main_player_name.text = name;
        }

    }
    public void refreshPlayerHatUI(UITexture ui, int playerid, int hat)
    {
        // Same crop and hat setup as refreshPlayerUI, without the name and level labels.
        if (hat < 0 || hat > 6 || playerid > 3 || playerid < 0)
        {
            return;
        }

        ui.uvRect = new Rect((playerid - 1) / 3f, 0, 0.3333333f, 1);
        players[playerid - 1].GetComponent<PlayerUIController>().setCurrentHat(hat);
        showRenderUI(RenderUIType.player);


    }
    public void showShopTag(SHOP_TAG_TYPE type)
    {
        // The shop switches tab first, then the model group that matches the tab is shown:
        // characters, potions or hats.
        shopUI.showShopTag(type);
        switch (type)
        {
            case SHOP_TAG_TYPE.character:
                showRenderUI(RenderUIType.player);
                break;
            case SHOP_TAG_TYPE.items:
                showRenderUI(RenderUIType.item);
                break;
            case SHOP_TAG_TYPE.skin:
                showRenderUI(RenderUIType.hat);
                break;
            default:
                break;
        }

    }
    private UILabel findUI(string path)
    {
        // GameObject.Find returns null for a missing path, so a wrong path throws here instead of
        // returning null.
        return GameObject.Find(path).GetComponent<UILabel>();
    }

    public void refreshGem(int gem)
    {
        // The string is built once and written into every label in the array.
        string gemString = gem + "";
        for (int i = 0; i < gemLabels.Length; ++i)
        {
            gemLabels[i].text = gemString;
        }
    }

    public void refreshGold(int gold)
    {
        string goldString = gold + "";
        for (int i = 0; i < goldLabels.Length; ++i)
        {

            goldLabels[i].text = goldString;
        }
    }

    public void startClock()
    {
        // Started by name so refreshClock can stop these exact coroutines with StopCoroutine.
        StartCoroutine("energyClock");
        StartCoroutine("fastTimeClock");
        StartCoroutine("LTOClock");
        StartCoroutine("DailyClock");
    }
    IEnumerator energyClock()
    {
        if (energyLabels.Length > 0 && energyTimeLabels.Length > 0)
        {
            while (true)
            {

                // Counts down while the stored energy differs from energySave. Once they are
                // equal, the labels show energySave and "max".
                if (SingletonObject<GameAttribute>.instance.getInt(GameAttribute.DataType.energy) != SingletonObject<GameAttribute>.instance.energySave)
                {

                    // File time counts 100 ns units, so dividing by 10,000,000 gives the seconds
                    // since the stored energy time.
                    float dTime = (System.DateTime.Now.ToFileTime() - SingletonObject<GameAttribute>.instance.getLong(GameAttribute.DataType.energyTime)) / 10000000;
                    // Remaining seconds are the recovery minutes times 60 minus the time already
                    // passed. For example, 5 minutes with 130 s passed leaves 170 s. If the time
                    // has already passed, the result is 0 or less, the loop is skipped and one
                    // unit is added at once.
                    dTime = SingletonObject<GameAttribute>.instance.energyRecover * 60 - dTime;
                    int oldTime = 0;
                    while (dTime > 0)
                    {
                        dTime -= Time.deltaTime;
                        // The labels change only when the whole-second value changes, not on every
                        // frame.
                        if (oldTime != (int)dTime)
                        {
                            oldTime = (int)dTime;
                            if (SingletonObject<GameAttribute>.instance.getInt(GameAttribute.DataType.energy) == SingletonObject<GameAttribute>.instance.energySave)
                            {
                                break;
                            }
                            refreshEnergy(SingletonObject<GameAttribute>.instance.getInt(GameAttribute.DataType.energy), oldTime);
                        }
                        yield return null; ;
                    }



                    // Adds one unit at the end of each countdown. With several units owed, they
                    // come back one per pass, each pass followed by a one-second wait.
                    SingletonObject<GameAttribute>.instance.addEnergy(1);
                    yield return null; ;
                }
                else
                {
                    refreshEnergy(SingletonObject<GameAttribute>.instance.energySave, 0);

                }
                {
                    // A one-second pause between passes, counted in frame time.
                    float time = 1f;
                    while (time > 0) { time -= Time.deltaTime; yield return null; }
                    yield return null; ;
                }
            }
        }
        yield return null;
    }


    IEnumerator fastTimeClock()
    {
        if (fastTimeLeft != null && fastTimeLeft != null && main_fast_ready != null)
        {
            while (true)
            {

                // A fastLock of 0 or more means the cooldown is running. A value below 0 means
                // ready, and the loop then only yields each frame.
                if (SingletonObject<GameAttribute>.instance.getInt(GameAttribute.DataType.fastLock) >= 0)
                {

                    // getDTime gives the seconds left, so the countdown restarts from the stored
                    // timestamp whenever the clock is restarted.
                    float dTime = (float)getDTime();
                    while (dTime > 0)
                    {
                        dTime -= Time.deltaTime;

                        if (dTime < 0)
                        {
                            break;
                        }
                        refreshFastTime((int)dTime);
                        yield return null;
                    }

                    if (dTime <= 0)
                    {
                        // Storing -1 marks fast mode ready, which inMain also reads to hide the
                        // countdown.
                        SingletonObject<GameAttribute>.instance.setInt(GameAttribute.DataType.fastLock, -1);
                        refreshFastUI(true);
                    }

                    yield return null; ;
                }
                yield return null;
            }
        }
        yield return null;
    }

    private void refreshFastUI(bool isShowReady)
    {
        // The countdown label is hidden while fast mode is ready.
        fastTimeLeft.gameObject.SetActiveRecursively(!isShowReady);

    }


    IEnumerator LTOClock()
    {
        // Runs one time only, with no outer loop. Once the window ends or is not active, the
        // button is hidden and the coroutine stops.
        if (LTO != null && LTOTime != null && SingletonObject<GameAttribute>.instance.getInt(GameAttribute.DataType.isShowLTO) == 1)
        {
            System.TimeSpan ts = new System.TimeSpan(System.DateTime.UtcNow.Ticks - SingletonObject<GameAttribute>.instance.getLong(GameAttribute.DataType.LTOTime));
            double dTime = ts.TotalSeconds;
            // The window is 2*24*3600 = 172800 s from the stored start. An offer started 47 hours
            // ago has 3600 s left, shown as 01:00:00.
            dTime = 2 * 24 * 3600 - dTime;
            while (dTime > 0)
            {
                dTime -= Time.deltaTime;

                if (dTime < 0)
                {
                    break;
                }
                refreshLTOTime((int)dTime);
                yield return null;
            }
            // Clearing the flag keeps the offer hidden on later visits and restarts.
            SingletonObject<GameAttribute>.instance.setInt(GameAttribute.DataType.isShowLTO, 0);
            refreshLTOUI(false);
            yield return null; ;


        }
        else
        {
            refreshLTOUI(false);
        }
        yield return null;
    }
    IEnumerator DailyClock()
    {

        if (dailyUI != null)
        {
            while (true)
            {
                // Every two seconds: on Android it asks the platform for the time, in the Windows
                // editor it checks the daily reward directly, and on other platforms it does
                // nothing.
                float time = 2;
                while (time > 0) { time -= Time.deltaTime; yield return null; }
                if (Application.platform == RuntimePlatform.Android)
                {
                    DoodlePlatform.GetTime();
                }
                else if (Application.platform == RuntimePlatform.WindowsEditor)
                {
                    dailyUI.checkDaily();
                }
                yield return null;
            }
        }
        yield return null;
    }


    private void refreshLTOTime(int p)
    {
        if (p > 0)
        {
            // Hours are not wrapped at 24. For example, 100000 s gives 27:46:40. A value of 0 or
            // less leaves the old text as it is.
            int s = p % 60;
            p /= 60;
            int m = p % 60;
            p /= 60;
            int h = p;
            LTOTime.text = (h < 10 ? "0" + h : "" + h) + ":" + (m < 10 ? "0" + m : "" + m) + ":" + (s < 10 ? "0" + s : "" + s);
            LTOTimeInPanel.text = LTOTime.text;
        }

    }

    private void refreshLTOUI(bool isShowLTO)
    {
        LTO.SetActiveRecursively(isShowLTO);
    }



    public void refreshDaily(bool isShowDaily)
    {
        dailyIcon.SetActiveRecursively(isShowDaily);
    }







    private double getDTime()
    {
        // fastTime is read as a tick count. Fast mode becomes ready 4 hours after it.
        long fastTimeSecond = SingletonObject<GameAttribute>.instance.getLong(GameAttribute.DataType.fastTime);
        System.DateTime currentTime = System.DateTime.UtcNow;

        System.DateTime startTime = new System.DateTime(fastTimeSecond).AddHours(4);

        // Seconds from now until the ready time. The result is negative once that time has passed.
        return new System.TimeSpan(startTime.Ticks - currentTime.Ticks).TotalSeconds;
    }

    private void refreshFastTime(int p)
    {
        if (p > 0)
        {
            int s = p % 60;
            p /= 60;
            int m = p % 60;
            p /= 60;
            // Unlike the LTO text, hours here wrap at 24. For example, 3725 gives "01:02:05 Left".
            int h = p % 24;
            fastTimeLeft.text = (h < 10 ? "0" + h : "" + h) + ":" + (m < 10 ? "0" + m : "" + m) + ":" + (s < 10 ? "0" + s : "" + s) + " Left";
        }

    }


    /// <summary>
    /// Holds the last strings written, shared by all the labels.
    /// </summary>
    private string energyString;
    private string timeString;
    public void refreshEnergy(int energy, int energyTime)
    {

        // energyTime is in seconds and shown as mm:ss with the minutes not wrapped. 170 gives
        // "02:50", and 0 gives "max".
        energyString = "" + energy;

        for (int i = 0; i < energyLabels.Length; ++i)
        {
            energyLabels[i].text = energyString;
        }

        if (energyTime != 0)
        {
            timeString = ((energyTime / 60) < 10 ? "0" + energyTime / 60 : "" + (energyTime / 60)) + ":" + ((energyTime % 60) < 10 ? "0" + (energyTime % 60) : "" + (energyTime % 60));

            for (int i = 0; i < energyTimeLabels.Length; ++i)
            {
                energyTimeLabels[i].text = timeString;
            }
        }
        else
        {
            for (int i = 0; i < energyTimeLabels.Length; ++i)
            {
                energyTimeLabels[i].text = "max";
            }
        }
    }


    //page level
    public void inLevelPage()
    {
        // While the loading overlay is up, the feature view is skipped, because the loading
        // coroutine shows it itself when it ends on the level screen.
        if (!isInLoading)
        {
            DoodlePlatform.ShowFeatureview();
        }

        levelUI.inLevelPage();
        refreshUpgradeRed();
    }

    public void levelPageNext()
    {
        // Page changes are handled by LevelUI.
        levelUI.levelPageNext();
    }
    public void levelPageLast()
    {
        levelUI.levelPageLast();
    }

    //shopui


    public void ShopBuy(string p)
    {
        // The string is passed unchanged to ShopUI, which reads the purchase from it.
        shopUI.buy(p);
    }


    //upgrade ui
    public void UpgradeBuy(string p)
    {
        // Passed on unchanged to UpgradeUI.
        upgradeUI.buy(p);
    }

    public void UpgradePressPlayer(int playerid, bool isPressBuyButton)
    {
        // The selected character and whether the buy button was pressed go to UpgradeUI.
        upgradeUI.UpgradePressPlayer(playerid, isPressBuyButton);
    }

    public void showUpgradeTag(UpgradeUI.Upgrade_Tag upgrade_Tag)
    {
        // Tab switching on the upgrade screen is done by UpgradeUI.
        upgradeUI.showTag(upgrade_Tag);
    }

    public void pressUpgradeButton()
    {
        // The animation is stopped first so only one runs. StartCoroutine runs levelUp up to its
        // first yield straight away, so the bar reads the xp and level from before the upgrade
        // that is applied on the next line.
        StopCoroutine("levelUp");
        StartCoroutine("levelUp");
        upgradeUI.pressUpgradeButton();
        isShowUpgradeButtonRed = false;
        refreshUpgradeRed();
    }
    public void pressPlayUIButton()
    {
        // All three models play the idle2 animation, not only the selected one.
        for (int i = 0; i < players.Length; ++i)
        {
            players[i].GetComponent<PlayerUIController>().setCurrentSet(PlayerUIController.animations.idle2, true);
        }
        int currentPlayer = SingletonObject<GameAttribute>.instance.getInt(GameAttribute.DataType.currentCharacter);
        // On the upgrade screen, the character being viewed is voiced instead of the selected one.
        if (SingletonScript<DoodleGameUIManager>.Instance.CurrentState is UpgradeState)
        {
            currentPlayer = upgradeUI.playerVirtualId;
        }

        // Character 2's sound is played with an extra 1.2 argument, and the others use the
        // default.
        if (currentPlayer == 2)
        {
            SingletonObject<SoundManager>.instance.PlayingSoundOnce("Role" + currentPlayer, 1.2f);
        }
        else
        {
            SingletonObject<SoundManager>.instance.PlayingSoundOnce("Role" + currentPlayer);
        }
    }

    public void levelUpPlayerAction()
    {
        // All three models play the single win animation.
        for (int i = 0; i < players.Length; ++i)
        {
            players[i].GetComponent<PlayerUIController>().setCurrentSet(PlayerUIController.animations.win_once, true);
        }
    }

    IEnumerator levelUp()
    {
        int currentPlayer = SingletonObject<GameAttribute>.instance.getInt(GameAttribute.DataType.currentCharacter);
        System.Collections.Generic.List<jalriNor.Excel.Level> levels = SingletonScript<Model>.Instance.getLvs();
        Evtador.Data.CharacterData character = SingletonObject<GameAttribute>.instance.characters[currentPlayer - 1];

        UIStretch current_exp_progress = upgradeUI.current_exp_progress;


        // Levels start at 1 and index the level table at lv-1. Any level outside 1..Count leaves
        // the bar as it is.
        if (character.lv <= levels.Count && character.lv > 0)
        {
            jalriNor.Excel.Level level = levels[character.lv - 1];
            // Example: xp 30 of 120 gives 0.25, so the bar starts at 0.12 + 0.544*0.25 = 0.256. It
            // then fills to 0.664 over 0.5*0.75 = 0.375 s.
            float beforeProgress = (float)character.xp / (float)level.exp;
            float dxTime = 0.5f;
            float time = dxTime * (1f - beforeProgress);
            float allTime = time;

            current_exp_progress.relativeSize.x = 0.12f + 0.544f * beforeProgress;
            yield return null;



            while (time > 0)
            {
                time -= Time.deltaTime;
                current_exp_progress.relativeSize.x = 0.12f + 0.544f * (1f - time / allTime);
                yield return null;
            }
            // After filling, the bar drops back to empty (0.12), except at the last level, where
            // it stays full.
            current_exp_progress.relativeSize.x = character.lv == levels.Count ? (0.12f + 0.544f) : 0.12f;
            yield return null;
        }
    }



    public void levelReward(string p)
    {
        // Forwards to LevelUI when it exists. The string is passed on unchanged.
        if (levelUI != null)
        {
            levelUI.levelReward(p);
        }
    }


    //setting
    public void inSetting()
    {
        // A switch value of 0 shows its "close" overlay. The credits panel is hidden every time
        // settings open.
        int soundswitch = SingletonObject<GameAttribute>.instance.getInt(GameAttribute.DataType.soundSwitch);

        sound_close.SetActiveRecursively(soundswitch == 0);

        int musicswitch = SingletonObject<GameAttribute>.instance.getInt(GameAttribute.DataType.musicSwitch);

        music_close.SetActiveRecursively(musicswitch == 0);


        int notifi = DoodlePlatform.GetNotifiSwitch();
        notify_close.SetActiveRecursively(notifi == 0);

        setting_credits.SetActiveRecursively(false);

    }

    public void musicSwitch()
    {
        // musicSwitch in GameAttribute returns the new state: 1 starts the background music, and
        // anything else stops all sound.
        int s = SingletonObject<GameAttribute>.instance.musicSwitch();
        music_close.SetActiveRecursively(s == 0);
        if (s == 1)
        {
            SingletonObject<SoundManager>.instance.startBGM();
        }
        else
        {
            SingletonObject<SoundManager>.instance.stopAll();
        }

    }


    public void soundSwitch()
    {
        // Only the overlay changes here. The returned value is the new sound state.
        int s = SingletonObject<GameAttribute>.instance.soundSwitch();
        sound_close.SetActiveRecursively(s == 0);
    }

    internal void notificationSwitch()
    {
        // The notification state is held by the platform, not by GameAttribute.
        int s = DoodlePlatform.notificationSwitch();

        notify_close.SetActiveRecursively(s == 0);
    }

    public void pressCredits()
    {
        // Shows the credits panel when hidden and hides it when shown.
        setting_credits.SetActiveRecursively(!setting_credits.active);
    }


    public void inDaily()
    {
        // Both daily entry points do nothing if the helper does not exist.
        if (dailyUI != null)
        {
            dailyUI.inDaily();
        }
    }

    internal void pressDaily(string p)
    {
        if (dailyUI != null)
        {
            dailyUI.pressDaily(p);
        }
    }



    public void quit_state(bool isOut)
    {
        // Out moves the buttons to 0.09 and the title to 0.9. In moves them to 0.36 and 0.6. The
        // anchors are enabled again so the new offsets are applied.
        quit_buttons.relativeOffset.y = isOut ? 0.09f : 0.36f;
        quit_title.relativeOffset.y = isOut ? 0.9f : 0.6f;

        quit_buttons.enabled = true;
        quit_title.enabled = true;

    }

    internal void buyLTO()
    {

        // On Android, purchase 6 goes through the platform. Elsewhere the bundle is granted at
        // once: 130 gems, 2000 gold and ownership of the character at index 1, which is then
        // saved.
        if (Application.platform == RuntimePlatform.Android)
        {
            DoodlePlatform.Purchase(6);
        }else
        {
            SingletonObject<GameAttribute>.instance.addGem(130);
            SingletonObject<GameAttribute>.instance.addGold(2000);


            Evtador.Data.CharacterData c2 = SingletonObject<GameAttribute>.instance.characters[1];
            c2.isOwned = 1;
            SingletonObject<GameAttribute>.instance.saveCharacter();


            // The fly animations play only when the offer screen is open on the main level type:
            // six coins and six gems fly to the currency icons, then the screen returns to the
            // previous state.
            if (SingletonObject<LevelTag>.instance.lType == LevelTag.LTYPE.main && SingletonScript<DoodleGameUIManager>.Instance.CurrentState is SpecialofferState)
            {
                GameObject gold = GameObject.Find("UI Root/Camera/Anchor/specialofferpanel/specialoffer_success/specialoffer_good/specialoffer_goods2_icon");
                SingletonObject<UIActionManger>.instance.StartCoinAction(6, gold.transform.position, SingletonObject<UIManagerForMain>.instance.coin_position);
                SingletonObject<SoundManager>.instance.PlayingSound("BuyCoin");
                GameObject gem = GameObject.Find("UI Root/Camera/Anchor/specialofferpanel/specialoffer_success/specialoffer_good/specialoffer_goods3_icon");
                SingletonObject<UIActionManger>.instance.StartGemAction(6, gem.transform.position, SingletonObject<UIManagerForMain>.instance.gem_position);
                SingletonObject<SoundManager>.instance.PlayingSound("BuyGem");

                SingletonScript<DoodleGameUIManager>.Instance.Last();
            }

            // Hides the offer for good on this path, so LTOClock and inMain no longer show it.
            SingletonObject<GameAttribute>.instance.setInt(GameAttribute.DataType.isShowLTO, 0);
        }
 
    }

    public void showLoadingStart()
    {

        // Starts from 0%, the opposite of showLoading, which starts at 90%.
        SetLoadingPercentage(0);
        GameObjectPool.Instance.Find("loadingpanel").SetActiveRecursively(true);
        LoadingTextTool.refreshLoadingText();

    }
    public void showLoading()
    {
        // The daily check runs before the overlay opens. On Android the time request goes to the
        // platform, and elsewhere dailyUI checks directly.
        if (Application.platform == RuntimePlatform.Android)
        {
            DoodlePlatform.GetTime();
        }
        else
        {
            dailyUI.checkDaily();
        }
        // isInLoading stays true until the loading coroutine ends. inLevelPage reads it to hold
        // back the feature view.
        isInLoading = true;
        SetLoadingPercentage(90);
        GameObjectPool.Instance.Find("loadingpanel").SetActiveRecursively(true);
        StartCoroutine("loading");
        LoadingTextTool.refreshLoadingText();
    }
    IEnumerator loading()
    {
        // Waits 1 s, fills the bar from 90 to 100% over 1 s, waits another 1 s, then hides the
        // overlay.
        float time = 1;

        while (time > 0)
        {
            time -= Time.deltaTime;

            yield return null;
        }
        while (time < 1)
        {
            time += Time.deltaTime;
            SetLoadingPercentage((int)(90 + 10f * time));
            yield return null;
        }



        time = 1;

        while (time > 0)
        {
            time -= Time.deltaTime;

            yield return null;
        }
        GameObjectPool.Instance.Find("loadingpanel").SetActiveRecursively(false);
        SetLoadingPercentage(1);
        isInLoading = false;

        // A value of 1 opens the offer screen once. Storing 2 stops it from opening again on later
        // loads.
        if (SingletonObject<GameAttribute>.instance.getInt(GameAttribute.DataType.isNeedShowLTO) == 1)
        {


            SingletonObject<GameAttribute>.instance.setInt(GameAttribute.DataType.isNeedShowLTO, 2);
            SingletonScript<DoodleGameUIManager>.Instance.Next(DoodleGameUIManager.STATE_SPECIALOFFER);
        }
        // Runs only on the first load that reaches this point in a session. On the main screen
        // with no fullscreen ad showing, a pending rate prompt replaces the ad. The daily screen
        // opens if allowed and not yet received.
        if (!SingletonObject<GameAttribute>.instance.isShow)
        {
            if (!DoodlePlatform.IsFullScreenSmallIsShowing() && !DoodlePlatform.IsFullScreenShowing()
                && SingletonScript<DoodleGameUIManager>.Instance.CurrentState is MainState)
            {

                if (!SingletonObject<UIManagerForMain>.instance.isNeedRate())
                {
                    DoodlePlatform.ShowAds();
                }


                if (UIManagerForMain.canShowDaily&& SingletonObject<GameAttribute>.instance.getInt(GameAttribute.DataType.dailyIsReceived) == 0)
                {
                    SingletonScript<DoodleGameUIManager>.Instance.Next(DoodleGameUIManager.STATE_DAILY);
                }
            }
            SingletonObject<GameAttribute>.instance.isShow = true;
        }
        // Coming back to the level screen with the page's fourth reward at 1 (ready) starts the
        // boss reward animation. Otherwise the feature view is shown.
        if (SingletonScript<DoodleGameUIManager>.Instance.CurrentState is LevelState)
        {
            Evtador.Data.PageRewardData pr = SingletonObject<GameAttribute>.instance.pageRewards[LevelUI.levelPage - 1];

            if (pr.reward4 == 1)
            {
                levelRewardAction();
            }
            else
            {
                DoodlePlatform.ShowFeatureview();
            }
        }


        LoadingTextTool.randomTip();
        yield return null;

    }

    /// <summary>
    /// Found lazily on the first call to SetLoadingPercentage, because it can run before any other
    /// lookup of the loading panel.
    /// </summary>
    UIStretch loading_progress;
    UIAnchor mushroom;
    private void SetLoadingPercentage(int displayProgress)
    {
        if (loading_progress == null || mushroom == null)
        {
            loading_progress = GameObject.Find("UI Root/Camera/Anchor/loadingpanel/loading_progress_bg/loading_progress").GetComponent<UIStretch>();
            mushroom = GameObject.Find("UI Root/Camera/Anchor/loadingpanel/loading_progress_bg/mushroom").GetComponent<UIAnchor>();
        }
        // The full bar is 0.465 wide. For example, 50% gives 0.2325.
        loading_progress.relativeSize.x = 0.465f * (displayProgress / 100f);

        // Below 8% the icon is held at 0.08. From 8% on it follows the progress: 50% gives
        // 0.5*0.97 = 0.485.
        if (displayProgress < 8)
        {
            mushroom.relativeOffset.x = 0.08f;
        }
        else
        {
            mushroom.relativeOffset.x = displayProgress / 100f * 0.97f;
        }
    }

    internal void outLTO()
    {
    }
    internal void inLTO()
    {

        // Same model setup as inShop, but without entering the shop.
        for (int i = 0; i < 3; ++i)
        {
            players[i].GetComponent<PlayerUIController>().setCurrentHat(-1);
        }
        showRenderUI(RenderUIType.player);


    }

    public void onFullAdClose(UnityHandler.Message message)
    {
        // A fullscreen ad closed on the quit screen moves the quit widgets back to their in
        // position. On resume the clocks are restarted.
        if (message == UnityHandler.Message.onFullScreenClosed && SingletonScript<DoodleGameUIManager>.Instance.CurrentState is QuitState)
        {
            quit_state(false);
        }
        else if (message == UnityHandler.Message.onResume)
        {
            refreshClock();
        }
    }

    private void refreshClock()
    {
        // The clocks count frame time, so time spent in the background is not counted. Restarting
        // them makes each one read its stored timestamp again.
        StopCoroutine("energyClock");
        StopCoroutine("fastTimeClock");
        StopCoroutine("LTOClock");
        StopCoroutine("DailyClock");
        StartCoroutine("energyClock");
        StartCoroutine("fastTimeClock");
        StartCoroutine("LTOClock");
        StartCoroutine("DailyClock");


    }



    internal void pressCharacterInfo(string p)
    {
        // The string is passed on to ShopUI, and nothing happens when the helper is missing.
        if (shopUI != null)
        {
            shopUI.pressCharacterInfo(p);
        }
    }
    internal void pressSkinInfo(string p)
    {
        if (shopUI != null)
        {
            shopUI.pressSkinInfo(p);
        }
    }

    public Vector3 getButtonPosition(int type, int count)
    {

        // Returns whatever LevelUI gives for the type and count.
        return levelUI.getButtonPosition(type, count);
    }

    /// <summary>
    /// Set by showLoading and cleared at the end of the loading coroutine.
    /// </summary>
    public bool isInLoading = false;

    public void inEnergyBuy()
    {
        int energy = SingletonObject<GameAttribute>.instance.getInt(GameAttribute.DataType.energy);
        int energySave = SingletonObject<GameAttribute>.instance.energySave;
      
        // The missing energy and its price. With energySave 10 and energy 3, the text is "X 7" and
        // the cost is 7 times energyCost.
        buy_energy_text.text = "X " + (energySave - energy);
        buy_energy_gem_cost_text.text = ((energySave - energy) * GameAttribute.energyCost) + "";
    }

    public bool isInLevelBossReward = false;
    /// <summary>
    /// Resets both icon tweens to their start and plays them again, so the animation replays each
    /// time.
    /// </summary>
    public void levelRewardAction()
    {
        isInLevelBossReward = true;
        TweenPosition gold_TW = level_boss_reward_gold_icon.GetComponent<TweenPosition>();
        gold_TW.ResetToBeginning();
        gold_TW.enabled = true;
        TweenPosition gem_TW = level_boss_reward_gem_icon.GetComponent<TweenPosition>();
        gem_TW.ResetToBeginning();
        gem_TW.enabled = true;


    }

    public void level_boss_reward_claim()
    {
        isInLevelBossReward = false;

        Evtador.Data.PageRewardData pr = SingletonObject<GameAttribute>.instance.pageRewards[LevelUI.levelPage - 1];

        // Only pages 1 to 4 with reward4 at 1 pay out: 10 gems and 1000 gold per page number, with
        // page*2 icons of each flying. Page 3 gives 30 gems, 3000 gold and 6 icons each.
        if (LevelUI.levelPage >= 1 && LevelUI.levelPage <= 4 && pr.reward4 == 1)
        {
            SingletonObject<GameAttribute>.instance.addGem(10 * LevelUI.levelPage);
            SingletonObject<GameAttribute>.instance.addGold(1000 * LevelUI.levelPage);

            SingletonObject<UIActionManger>.instance.StartCoinAction(LevelUI.levelPage * 2, level_boss_reward_gold_icon.transform.position, coin_position);
            SingletonObject<UIActionManger>.instance.StartGemAction(LevelUI.levelPage * 2, level_boss_reward_gem_icon.transform.position, gem_position);

            // 2 marks the reward as claimed, so neither the loading coroutine nor this method pays
            // it again. The data is saved before the page is redrawn.
            pr.reward4 = 2;
            SingletonObject<GameAttribute>.instance.savePageRewardData();
            levelUI.fitPage();
        }

        // The feature view is shown whether or not anything was paid.
        DoodlePlatform.ShowFeatureview();
    }

    public void levelUpAction(jalriNor.Excel.Level level1, jalriNor.Excel.Level level2)
    {
        // Shows the health and attack gained between the two levels, level2 minus level1.
        SingletonObject<UIActionManger>.instance.StartLevelUpAction(level2.health - level1.health, level2.attack - level1.attack);
    }

    /// <summary>
    /// showRenderUI shows the matching model group. non turns the model camera off.
    /// </summary>
    public enum RenderUIType
    {
        player,
        hat,
        item,
        non
    }




    /// <summary>
    /// showShopTag maps character to the player models, items to the potions and skin to the hats.
    /// </summary>
    public enum SHOP_TAG_TYPE
    {
        character,
        items,
        skin
    }


    internal void levelPageUnlock()
    {
        // Page unlocking is left entirely to LevelUI.
        levelUI.pageUnlock();
    }
}
