/*
 * Runs the level-select panel. init caches every scene object it uses by path. inLevelPage picks
 * the page, working it out from the current level when levelPage is still -1, then calls fitPage.
 * fitPage sets the page arrows, the coming-soon screen and the episode lock overlay from that
 * page's PageRewardData, then fitButton fills the five level buttons, boss icon, star bar and star
 * rewards from GameAttribute's level tables. levelReward and pageUnlock change PageRewardData,
 * save it and show the result; the static levelPage is the state they all share.
 */
using UnityEngine;
using Evtador.Data;
using jalriNor.Unity;


public class LevelUI:BaseUI
{
	/// <summary>
	/// Static, so the chosen page survives new LevelUI instances; -1 means not chosen yet and makes
	/// inLevelPage work it out.
	/// </summary>
	public static int levelPage = -1;
    /// <summary>
    /// Both arrays are indexed by levelPage - 1 for an episode in unlock state 2: page 3 needs 30
    /// gems and a character level of at least 16.
    /// </summary>
    private int[] level_unlock_gems = { 0, 10, 30, 60 };
    private int[] level_unlock_lvs = { 0, 10, 16, 24 };

	public UILabel level_page_txt;
	public GameObject level_page_right_arrows;
	public GameObject level_page_left_arrows;
	public GameObject level_page2_bg;
	
	public GameObject level_coming_soon_bg;
	public GameObject level_coming_soon_page;
	public UISpriteData level_boss_icon_unlock;
	public GameObject level_boss_icon_unlock_g;
	public UISpriteData level_boss_icon_lock;
	public GameObject level_boss_icon_lock_g;
	public UISprite level_boss_icon_lock_s;
	public UISpriteData level_boss_icon_passed;
	public GameObject level_boss_icon_passed_g;
	
	public UISpriteData button_lock_data;
	public UISpriteData button_unlock_data;
	public UISpriteData button_passed_data;
	
	public UIAnchor button_arrow;
	public UIStretch reward_star_progress;
	public LevelButton[] buttons;
	public GameObject[] reward_buttons;
    public TweenScale level_upgrade_btn_scale;
    public UIButtonScale level_upgrade_uibtn_scale;

    public GameObject level_boss_reward;
    public UILabel boss_reward_gold_count_text;
    public UILabel boss_reward_gem_count_text;
    public UILabel boss_reward_title_text;

    public UILabel star_text;

    public GameObject level_lock;
    public GameObject level_unlock;
    public GameObject level_complete_root;
    public UILabel level_unlock_lv;
    public UILabel level_unlock_gem_count;
    public UISprite level_unlock_icon;
    public UILabel level_unlock_page_text;
    public UILabel level_unlock_complete_text;
    /// <summary>
    /// Set by fitPage for the page on screen and read by pageUnlock, so an unlock only goes through
    /// after fitPage has checked gems and level for that same page.
    /// </summary>
    private bool CanBeUnlock;

	public override void init()
	{
        level_page_txt = GameObject.Find("UI Root/Camera/Anchor/levelpanel/level_page/level_page_txt").GetComponent<UILabel>();
        level_page2_bg = GameObject.Find("UI Root/Camera/Anchor/levelpanel/level_main2_bg");
        level_page_right_arrows = GameObject.Find("UI Root/Camera/Anchor/levelpanel/level_button/right_level_button");
        level_page_left_arrows = GameObject.Find("UI Root/Camera/Anchor/levelpanel/level_button/left_level_button");
        level_coming_soon_bg = GameObject.Find("UI Root/Camera/Anchor/levelpanel/level_level2_bg");
        level_coming_soon_page = GameObject.Find("UI Root/Camera/Anchor/levelpanel/level_coming_bg");

        // Five LevelButton objects bind to level_level1_button through level_level5_button by
        // their 1-based number.
        buttons = new LevelButton[5];

        for (int i = 0; i < 5; ++i)
        {
            buttons[i] = new LevelButton(i + 1);
        }

        level_boss_icon_unlock_g = GameObject.Find("UI Root/Camera/Anchor/levelpanel/level_boss2_button");
        level_boss_icon_unlock = level_boss_icon_unlock_g.GetComponent<UISprite>().GetAtlasSprite();

        level_boss_icon_lock_g = GameObject.Find("UI Root/Camera/Anchor/levelpanel/level_boss_button");
        level_boss_icon_lock_s = level_boss_icon_lock_g.GetComponent<UISprite>();
        level_boss_icon_lock = level_boss_icon_lock_s.GetAtlasSprite();

        level_boss_icon_passed_g = GameObject.Find("UI Root/Camera/Anchor/levelpanel/level_boss3_button");
        level_boss_icon_passed = level_boss_icon_passed_g.GetComponent<UISprite>().GetAtlasSprite();

        button_lock_data = GameObject.Find("UI Root/Camera/Anchor/levelpanel/level_level4_button").GetComponent<UISprite>().GetAtlasSprite();
        button_unlock_data = GameObject.Find("UI Root/Camera/Anchor/levelpanel/level_level3_button").GetComponent<UISprite>().GetAtlasSprite();
        button_passed_data = GameObject.Find("UI Root/Camera/Anchor/levelpanel/level_level2_button").GetComponent<UISprite>().GetAtlasSprite();

        button_arrow = GameObject.Find("UI Root/Camera/Anchor/levelpanel/level_arrow_bg").GetComponent<UIAnchor>();

        reward_star_progress = GameObject.Find("UI Root/Camera/Anchor/levelpanel/level_reward/level_star_progress").GetComponent<UIStretch>();
        
        reward_buttons = new GameObject[3];

        for (int i = 0; i < 3; ++i)
        {
            reward_buttons[i] = GameObject.Find("UI Root/Camera/Anchor/levelpanel/level_reward/level_star_reward_button" + (i + 1));
        }

        level_upgrade_btn_scale = GameObject.Find("UI Root/Camera/Anchor/levelpanel/level_upgrade_btn").GetComponent<TweenScale>();
        level_upgrade_uibtn_scale = GameObject.Find("UI Root/Camera/Anchor/levelpanel/level_upgrade_btn").GetComponent<UIButtonScale>();

        star_text = GameObject.Find("UI Root/Camera/Anchor/levelpanel/title/star_icon/star_count_txt").GetComponent<UILabel>();

        level_boss_reward = GameObject.Find("UI Root/Camera/Anchor/levelpanel/level_boss_reward");

        boss_reward_gold_count_text = GameObject.Find("UI Root/Camera/Anchor/levelpanel/level_boss_reward/level_gold_reward/level_reward_gold_count").GetComponent<UILabel>();
        boss_reward_gem_count_text = GameObject.Find("UI Root/Camera/Anchor/levelpanel/level_boss_reward/level_gem_reward/level_reward_gem_count").GetComponent<UILabel>();
        boss_reward_title_text = GameObject.Find("UI Root/Camera/Anchor/levelpanel/level_boss_reward/level_reward_boss_title").GetComponent<UILabel>();

        level_lock = GameObject.Find("UI Root/Camera/Anchor/levelpanel/level_lock");
        level_unlock = GameObject.Find("UI Root/Camera/Anchor/levelpanel/level_lock/level_unlock");
        level_unlock_lv = GameObject.Find("UI Root/Camera/Anchor/levelpanel/level_lock/level_unlock/level_lock_lv").GetComponent<UILabel>();
        level_unlock_gem_count = GameObject.Find("UI Root/Camera/Anchor/levelpanel/level_lock/level_unlock/level_lock_gem").GetComponent<UILabel>();
        level_unlock_icon = GameObject.Find("UI Root/Camera/Anchor/levelpanel/level_lock/level_lock_button").GetComponent<UISprite>();
        level_unlock_page_text = GameObject.Find("UI Root/Camera/Anchor/levelpanel/level_lock/level_page/level_page_txt").GetComponent<UILabel>();
        level_unlock_complete_text = GameObject.Find("UI Root/Camera/Anchor/levelpanel/level_lock/level_complete/level_lock_complete").GetComponent<UILabel>();

        level_complete_root = GameObject.Find("UI Root/Camera/Anchor/levelpanel/level_lock/level_complete");
  	}

	public void inLevelPage()
	{
        // At tutorial step 5 the upgrade button's scale tween becomes an endless 1-second pulse to
        // 1.05; at any other step the tween is off and only the press scale is used.
        if (SingletonObject<GameAttribute>.instance.getInt(GameAttribute.DataType.tutorial) != 5)
        {
            level_upgrade_btn_scale.enabled = false;
            level_upgrade_uibtn_scale.enabled = true;
        }
        else
        {
            level_upgrade_btn_scale.enabled = true;
            level_upgrade_btn_scale.to = new Vector3(1.05f, 1.05f, 1.05f);
            level_upgrade_btn_scale.animationCurve = SingletonObject<UIManagerForMain>.instance.aCurve;
            level_upgrade_btn_scale.style = UITweener.Style.Loop;
            level_upgrade_btn_scale.duration = 1f;
        }

        if (levelPage == -1)
        {
            levelPage = findCurrentPage();
        }
		fitPage();
	}

    private int findCurrentPage()
    {
        LevelData data = SingletonObject<GameAttribute>.instance.currentLevel;
        if (data == null)
            return 1;
        // A boss level's id is passed straight to the page lookup, while a normal level is first
        // mapped to its group of five: id 12 gives (12 - 1) / 5 + 1 = 3.
        bool boss = SingletonObject<GameAttribute>.instance.isCurrentBoss;
        if (boss)
        {
            return LevelIDTool.getRealPageCount(data.id);
        }
        return LevelIDTool.getRealPageCount((data.id - 1) / 5 + 1);
    }
	public void levelPageNext()
	{
		// Stops at levelPageAll; the label text set here is written again by fitPage right after.
		if(levelPage >= GameAttribute.levelPageAll)
		{
			return;
		}
		
		levelPage++;
		level_page_txt.text= "" + levelPage + "/" + (GameAttribute.levelPageAll - 1);
		fitPage();
	}
	public void levelPageLast()
	{
		if(levelPage <= 1)
		{
			return;
		}
		
		levelPage--;
		level_page_txt.text= "" + levelPage + "/" + (GameAttribute.levelPageAll - 1);
		fitPage();
	}
    
    public void fitPage()
    {
        level_page_txt.text = "" + levelPage + "/" + (GameAttribute.levelPageAll - 1);
        // Arrows, the coming-soon screen and backgrounds assume five pages: page 1 has no left
        // arrow, page 5 has no right arrow and shows coming soon, and even pages show the second
        // background.
        level_page_left_arrows.active = levelPage != 1;
        level_page_right_arrows.active = levelPage != 5;

        level_coming_soon_bg.active = levelPage == 5;
        level_coming_soon_page.SetActiveRecursively(levelPage == 5);
        level_page2_bg.active = levelPage % 2 == 0;

        // Only pages 1 to 4 read pageRewards here. unlock 0 hides the lock overlay, 1 shows it
        // with the "Complete Episode" text naming the previous page, and 2 shows it with the gem
        // and character level requirements.
        if (levelPage > 0 && levelPage < 5)
        {
            PageRewardData pageReward = SingletonObject<GameAttribute>.instance.pageRewards[levelPage - 1];
            level_lock.SetActiveRecursively(pageReward.unlock == 1 || pageReward.unlock == 2);
            level_unlock.SetActiveRecursively(pageReward.unlock == 2);
            level_complete_root.SetActiveRecursively(pageReward.unlock == 1);
            // Reset on every fit so a true left from another page cannot carry over; only the
            // unlock == 2 branch can set it again.
            CanBeUnlock = false;
            if (pageReward.unlock == 1)
            {
                level_unlock_complete_text.text = "Complete Episode " + (levelPage - 1);
                level_unlock_complete_text.color = pageReward.unlock == 2 ? Color.white : Color.red;
            }
            else if (pageReward.unlock == 2)
            {
                // currentCharacter is 1-based, hence the - 1 when indexing characters.
                CharacterData character = SingletonObject<GameAttribute>.instance.characters[SingletonObject<GameAttribute>.instance.getInt(GameAttribute.DataType.currentCharacter) - 1];
                int diamond = SingletonObject<GameAttribute>.instance.getInt(GameAttribute.DataType.gem);
                bool hasEnoughDiamond = diamond >= level_unlock_gems[levelPage-1];
                bool hasEnoughLevelCharacter = character.lv >= level_unlock_lvs[levelPage - 1];
                CanBeUnlock = hasEnoughDiamond && hasEnoughLevelCharacter && pageReward.unlock == 2;
                level_unlock_gem_count.text = "" + level_unlock_gems[levelPage - 1];
                level_unlock_gem_count.color = hasEnoughDiamond ? Color.white : Color.red;
                level_unlock_lv.text = "Character lv > " + level_unlock_lvs[levelPage - 1];
                level_unlock_lv.color = hasEnoughLevelCharacter ? Color.white : Color.red;
            }
            level_unlock_page_text.text = "Episode " + levelPage;
            // The lock sprite switches to lock1 only when CanBeUnlock is true, otherwise lock2.
            level_unlock_icon.spriteName = CanBeUnlock ? "lock1" : "lock2";
        }
        else
        {
            level_lock.SetActiveRecursively(false);
        }

		fitButton();
        // On page 5 the guide arrow is hidden after fitButton has run, overriding anything
        // fitButton set.
        if (levelPage == 5)
        {
            button_arrow.gameObject.active = false;
        }
    }

	private void fitButton()
	{
		// count is the page number from LevelIDTool and picks both the boss entry and the slice of
		// five levels, while pageRewards is still indexed by levelPage.
		int count = LevelIDTool.getRealPageCount(levelPage);
		level_boss_icon_lock_g.active = true;
		level_boss_icon_passed_g.active = false;
		level_boss_icon_unlock_g.active = false;
        
        // A count of 5 is the coming-soon page: every level button's stars are hidden and the boss
        // reward is fitted from a fresh PageRewardData instead of a saved one.
        if (count == 5)
        {
            level_boss_icon_unlock_g.active = false;
            for (int j = 0; j < 5; ++j)
            {
                buttons[j].hide();
            }
            PageRewardData lastPageReward = new PageRewardData();
            fitBossReward(lastPageReward);
        }
        else
        {
            LevelData bossLevel = SingletonObject<GameAttribute>.instance.bossLevels[count - 1];

            PageRewardData pageReward = SingletonObject<GameAttribute>.instance.pageRewards[levelPage - 1];


            // The boss icon uses the locked sprite when isUnlock is 0, the passed sprite when
            // isPassed is 1 and the unlocked sprite otherwise, all drawn on the one lock-button
            // UISprite.
            if (bossLevel.isUnlock == 0)
            {

                level_boss_icon_lock_s.SetAtlasSprite(level_boss_icon_lock);
            }
            else if (bossLevel.isPassed == 1)
            {
                level_boss_icon_lock_s.SetAtlasSprite(level_boss_icon_passed);
            }
            else
            {

                level_boss_icon_lock_s.SetAtlasSprite(level_boss_icon_unlock);
            }
            LevelData[] levelsData = SingletonObject<GameAttribute>.instance.levels;
            // With no level data the method returns before the buttons, arrow, star bar and
            // rewards are updated, leaving what the previous fit showed.
            if (levelsData == null || levelsData.Length == 0)
                return;
            {
                int levelStarCount = 0;

                // The arrow starts hidden and moves to each level that is unlocked but not passed,
                // so with several such levels it ends on the last. It is placed only when the page
                // itself is unlocked (unlock == 0).
                button_arrow.gameObject.active = false;
                for (int i = 0; i < 5; ++i)
                {
                    // Levels are stored flat in groups of five: count 2 reads levels[5] through
                    // levels[9].
                    buttons[i].setLevelData(levelsData[(count - 1) * 5 + i], button_lock_data, button_unlock_data, button_passed_data);

                    levelStarCount += levelsData[(count - 1) * 5 + i].starCount;

                    if (levelsData[(count - 1) * 5 + i].isUnlock == 1 && levelsData[(count - 1) * 5 + i].isPassed == 0 && pageReward.unlock == 0)
                    {
                        button_arrow.gameObject.active = true;
                        button_arrow.container = buttons[i].button.gameObject;
                    }
                }

                LevelData  bossLevelData = SingletonObject<GameAttribute>.instance.bossLevels[count - 1];
                // An unlocked, unbeaten boss takes the arrow even if a level button had it.
                if (bossLevelData.isUnlock == 1 && bossLevelData.isPassed == 0)
                {
                    button_arrow.gameObject.active = true;
                    button_arrow.container = level_boss_icon_lock_g.gameObject;
                }
                //星星進度條
                reward_star_progress.relativeSize.x = (0.825f) * (levelStarCount / 15f);

                // The three rewards open at 3, 7 and 15 stars.
                refreshReward(levelStarCount, 3, pageReward.reward1 == 1, reward_buttons[0], 1);
                refreshReward(levelStarCount, 7, pageReward.reward2 == 1, reward_buttons[1], 2);
                refreshReward(levelStarCount, 15, pageReward.reward3 == 1, reward_buttons[2], 3);

                star_text.text = levelStarCount + "/15";

                fitBossReward(pageReward);
            }
        }
	}

    private void fitBossReward(PageRewardData pr)
    {
        // The panel is shown whenever reward4 is 1, but levelRewardAction is triggered only while
        // not loading.
        level_boss_reward.SetActiveRecursively(pr.reward4 == 1);
        if (!SingletonObject<UIManagerForMain>.instance.isInLoading)
        {
            if (pr.reward4 == 1)
            {
                SingletonObject<UIManagerForMain>.instance.levelRewardAction();
            }
        }
        if (pr.reward4 == 1)
        {
            // Rewards scale with the page: page 3 shows 30 gems and 3000 gold.
            boss_reward_gem_count_text.text = "" + 10 * levelPage;
            boss_reward_gold_count_text.text = "" + 1000 * levelPage;
            boss_reward_title_text.text = "Episode " + (levelPage) + " competed!";
            DoodlePlatform.HideFeatureview();
        }
    }
    

    private void refreshReward(int starCount, int count, bool isGot, GameObject rewardButton, int index)
    {
        if (starCount >= count)
        {
            // Index 1 gives star_reward_button, 2 gives star_reward1_button and 3 gives
            // star_reward2_button.
            rewardButton.GetComponent<UISprite>().spriteName = "star_reward" + (index == 1?"":""+(index - 1)+"") + "_button";
            // Reached but not yet collected, the button spins and accepts clicks; once collected
            // it stops, resets to zero rotation and ignores clicks. Below the threshold it is gray
            // and inert.
            if (!isGot)
            {
                rewardButton.GetComponent<TweenRotation>().enabled = true;
                rewardButton.GetComponent<BoxCollider>().enabled = true;
            }
            else
            {
                rewardButton.GetComponent<TweenRotation>().enabled = false;
                rewardButton.GetComponent<BoxCollider>().enabled = false;
                rewardButton.transform.localEulerAngles = Vector3.zero;
            }
        }
        else
        {
            rewardButton.GetComponent<UISprite>().spriteName = "star_reward_gray_button";
            rewardButton.GetComponent<TweenRotation>().enabled = false;
            rewardButton.GetComponent<BoxCollider>().enabled = false;
            rewardButton.transform.localEulerAngles = Vector3.zero;
        }
    }

    public void levelReward(string p)
    {
        // The number follows the 24-character prefix level_star_reward_button, so
        // level_star_reward_button2 gives 2; values outside 1 to 3 are ignored.
        string index = p.Substring(24);
        
        int count = int.Parse(index);
        if (count < 1 || count > 3)
            return;

        PageRewardData pageData = SingletonObject<GameAttribute>.instance.pageRewards[levelPage-1];

        bool get = false;

        // Each flag is claimed only while it is 0 and is saved before any gems are added, so a
        // second press on a collected reward leaves get false and returns.
        if (count == 1)
        {
            if (pageData.reward1 == 0)
            {
                pageData.reward1 = 1;
                SingletonObject<GameAttribute>.instance.savePageRewardData();
                get = true;
            }
        }
        else if (count == 2)
        {
            if (pageData.reward2 == 0)
            {
                pageData.reward2 = 1;
                SingletonObject<GameAttribute>.instance.savePageRewardData();
                get = true;
            }
        }
        else if (count == 3)
        {
            if (pageData.reward3 == 0)
            {
                pageData.reward3 = 1;
                SingletonObject<GameAttribute>.instance.savePageRewardData();
                get = true;
            }
        }

        if (!get)
            return;
        // The gem amount comes from base parameters levelDiamond1 to levelDiamond3, and the fly
        // animation uses 2 * count icons.
        int diamond = (int)SingletonObject<GameAttribute>.instance.getBaseParam("levelDiamond" + count);
        SingletonObject<GameAttribute>.instance.addGem(diamond);
        SingletonObject<SoundManager>.instance.PlayingSound("BuyGem");

        reward_buttons[count - 1].GetComponent<TweenRotation>().enabled = false;
        reward_buttons[count - 1].transform.localEulerAngles = Vector3.zero;

        GameObject rewardButton = GameObject.Find("UI Root/Camera/Anchor/levelpanel/level_reward/level_star_reward_button" + count);

        SingletonObject<UIActionManger>.instance.StartGemAction(2 * count, rewardButton.transform.position, SingletonObject<UIManagerForMain>.instance.gem_position);
    }

    public Vector3 getButtonPosition(int type,int count)
    {
        // type 1 asks for the boss button; any other type returns level button number count, which
        // is 1-based.
        if (type == 1)
        {
            return level_boss_icon_lock_g.transform.position;
        }
        return buttons[count - 1].button.gameObject.transform.position;
    }

    /// <summary>
    /// One level slot: the button sprite plus its group of three star icons, all found by path in
    /// the constructor.
    /// </summary>
    public class LevelButton
    {
        private UISprite[] stars;
        private GameObject root;
        public UISprite button;

        public LevelButton(int count)
        {
            root = GameObject.Find("UI Root/Camera/Anchor/levelpanel/level_level" + (count) + "_button/level_star");
            button = GameObject.Find("UI Root/Camera/Anchor/levelpanel/level_level" + (count) + "_button").GetComponent<UISprite>();
            stars = new UISprite[3];
            for (int i = 0; i < 3; ++i)
            {
                stars[i] = GameObject.Find("UI Root/Camera/Anchor/levelpanel/level_level" + (count) + "_button/level_star/level_mapstar" + (i + 1) + "_icon").GetComponent<UISprite>();
            }
        }

        public void setLevelData(LevelData data, UISpriteData lockdata, UISpriteData unlockdata, UISpriteData passeddata)
        {
            // Stars are shown only for a passed level; the button sprite is locked when isUnlock
            // is 0, passed when isPassed is 1 and unlocked otherwise.
            if (data.isPassed == 1)
            {
                root.SetActiveRecursively(true);
                setStar(data.starCount);
            }
            else
            {
                root.SetActiveRecursively(false);
            }
            if (data.isUnlock == 0)
            {
                button.SetAtlasSprite(lockdata);
            }
            else if (data.isPassed == 1)
            {
                button.SetAtlasSprite(passeddata);
            }
            else
            {
                button.SetAtlasSprite(unlockdata);
            }
        }

        public void hide()
        {
            root.SetActiveRecursively(false);
        }

        private void setStar(int count)
        {
            // Counts above 3 are capped; the first count stars turn white and the rest gray, so 2
            // gives white, white, gray.
            if (count > 3)
                count = 3;
            for (int i = 0; i < count; ++i)
            {
                stars[i].color = Color.white;
            }
            for (int i = count; i < 3; ++i)
            {
                stars[i].color = Color.gray;
            }
        }
    }
	
    public void pageUnlock()
    {
        // Does nothing unless the last fitPage for this page found enough gems and character
        // level. It then clears the lock, charges the page's gem price and saves, and fitPage
        // redraws with the overlay hidden since unlock is now 0.
        if (CanBeUnlock)
        {
            PageRewardData pageData = SingletonObject<GameAttribute>.instance.pageRewards[levelPage - 1];
            pageData.unlock = 0;
            SingletonScript<DoodleGameUIManager>.Instance.costGem(level_unlock_gems[levelPage - 1], GameAttribute.costType.Unlock);
            SingletonObject<GameAttribute>.instance.savePageRewardData();
            fitPage();
        }
    }
    
}
