/*
 * Runs the upgrade screen, which has profile and skin tabs. init finds every widget by path,
 * inUpgrade shows the current character, and showTag swaps tabs and redraws. The character being
 * viewed, playerVirtualId, is kept apart from the current character stored in GameAttribute, and
 * only owned characters can become current. Buying characters or hats and levelling up change
 * GameAttribute, and refresh then redraws from it, with the Model shop list supplying prices.
 */
using UnityEngine;
using System.Collections.Generic;
using jalriNor.Excel;
using jalriNor.Unity;
using Evtador.Data;


//升级界面相关的工具类：角色属性和升级、购买角色、帽子
public class UpgradeUI : BaseUI
{
    public enum Upgrade_Tag
    {
        profile,
        skin
    }

    //界面上正在看的角色，没拥有的角色也能看
    public int playerVirtualId = 1;
    /// <summary>
    /// Its horizontal stretch is set by refreshExpProgress from the viewed character's experience.
    /// </summary>
    public UIStretch current_exp_progress;

    /// <summary>
    /// Indexed by playerVirtualId - 1, so the ids run from 1 to 3.
    /// </summary>
    private string[] player_texts = { "mariText", "jokerText", "trumpText" };

    private GameObject profile_tag;
    private GameObject skin_tag;
    private UITexture player_ui;
    /// <summary>
    /// Slot 0 stays empty because character 1 has no buy button; only slots 1 and 2 are read.
    /// </summary>
    private GameObject[] character_buy_buttons;

    private UILabel level_text;
    private UILabel health_text;
    private UILabel attack_text;
    private UILabel story_text;
    private GameObject upgrade_button;
    private UILabel upgrade_cost_text;

    private UILabel[] skin_price_texts;
    private GameObject[] skin_ticks;

    private Upgrade_Tag currentTag = Upgrade_Tag.profile;

    public override void init()
    {
        string root = "UI Root/Camera/Anchor/upgradepanel/";

        player_ui = GameObject.Find(root + "upgrade_character_bg1/playerUI").GetComponent<UITexture>();

        //角色2、3的购买按钮
        character_buy_buttons = new GameObject[3];
        // i = 1 and 2 give the scene objects named character2 and character3.
        for (int i = 1; i < 3; ++i)
        {
            character_buy_buttons[i] = GameObject.Find(root + "upgrade_character" + (i + 1) + "/upgrade_character" + (i + 1) + "_button");
        }

        //profile
        string profile = root + "upgrade_property_bg/upgrade_profile_tag/";
        profile_tag = GameObject.Find(root + "upgrade_property_bg/upgrade_profile_tag");
        level_text = GameObject.Find(profile + "upgrade_level_txt").GetComponent<UILabel>();
        health_text = GameObject.Find(profile + "upgrade_hp_txt").GetComponent<UILabel>();
        attack_text = GameObject.Find(profile + "upgrade_attack_txt").GetComponent<UILabel>();
        story_text = GameObject.Find(profile + "upgrade_story_txt").GetComponent<UILabel>();
        current_exp_progress = GameObject.Find(profile + "upgrade_exp_bg/upgrade_exp_progress").GetComponent<UIStretch>();
        upgrade_button = GameObject.Find(profile + "upgrade_btn");
        upgrade_cost_text = GameObject.Find(profile + "upgrade_btn/upgrade_cost_txt").GetComponent<UILabel>();

        //skin
        string skin = root + "upgrade_property_bg/upgrade_skin_tag/";
        skin_tag = GameObject.Find(root + "upgrade_property_bg/upgrade_skin_tag");
        // One slot per hat: skin1 to skin6 map to indices 0 to 5, which is hat id minus 1.
        skin_price_texts = new UILabel[6];
        skin_ticks = new GameObject[6];
        for (int i = 0; i < 6; ++i)
        {
            skin_price_texts[i] = GameObject.Find(skin + "upgrade_skin" + (i + 1) + "/upgrade_buy_skin_" + (i + 1) + "/upgrade_skin_price_txt").GetComponent<UILabel>();
            skin_ticks[i] = GameObject.Find(skin + "upgrade_skin" + (i + 1) + "/upgrade_skin_tick");
        }
    }

    //进入升级界面，显示当前角色
    public void inUpgrade()
    {
        playerVirtualId = SingletonObject<GameAttribute>.instance.getInt(GameAttribute.DataType.currentCharacter);
        showTag(currentTag);
    }

    public void outUpgrade()
    {
        playerVirtualId = SingletonObject<GameAttribute>.instance.getInt(GameAttribute.DataType.currentCharacter);
        SingletonObject<UIManagerForMain>.instance.outUIWhoHasPlayerUI();
    }

    //显示某一标签
    public void showTag(Upgrade_Tag tag)
    {
        currentTag = tag;
        profile_tag.SetActiveRecursively(tag == Upgrade_Tag.profile);
        skin_tag.SetActiveRecursively(tag == Upgrade_Tag.skin);
        refresh();
        refreshExpProgress();
    }

    //点角色：拥有的角色成为当前角色；点购买按钮先买下来
    public void UpgradePressPlayer(int playerid, bool isPressBuyButton)
    {
        // playerid is 1-based.
        CharacterData character = SingletonObject<GameAttribute>.instance.characters[playerid - 1];
        // A buy press on an unowned character changes nothing unless the purchase succeeds. An
        // unowned character picked without the buy button is only previewed.
        if (isPressBuyButton && character.isOwned == 0 && !buyCharacter(playerid))
        {
            return;
        }

        playerVirtualId = playerid;
        if (character.isOwned == 1)
        {
            SingletonObject<GameAttribute>.instance.setInt(GameAttribute.DataType.currentCharacter, playerid);
        }
        refresh();
        refreshExpProgress();
    }

    private bool buyCharacter(int playerid)
    {
        // Shop order: characters 2 and 3 sit at indices 0 and 1, and hats 1 to 6 at indices 2 to
        // 7, matching the 1 + id used by buy and the 2 + i used by refresh.
        Shop good = SingletonScript<Model>.Instance.getShops()[playerid - 2];
        // Character 2 is charged as SpeedCharacter and character 3 as RubyCharacter.
        GameAttribute.costType type = playerid == 2 ? GameAttribute.costType.SpeedCharacter : GameAttribute.costType.RubyCharacter;

        bool isUsed = false;
        // price_type 1 charges coins and anything else charges gems. The cost call's result
        // decides whether ownership is saved.
        if (good.price_type == 1)
        {
            isUsed = SingletonScript<DoodleGameUIManager>.Instance.costCoin(good.price, type);
        }
        else
        {
            isUsed = SingletonScript<DoodleGameUIManager>.Instance.costGem(good.price, type);
        }

        if (isUsed)
        {
            SingletonObject<GameAttribute>.instance.characters[playerid - 1].isOwned = 1;
            SingletonObject<GameAttribute>.instance.saveCharacter();
        }
        return isUsed;
    }

    //帽子：没有的先买，然后戴上
    public void buy(string p)
    {
        // The hat id is the number after the last underscore, so a name ending in "_4" selects hat
        // 4.
        int id = int.Parse(p.Substring(p.LastIndexOf('_') + 1));
        int[] hats = SingletonObject<GameAttribute>.instance.hats;

        if (hats[id - 1] == 0)
        {
            Shop good = SingletonScript<Model>.Instance.getShops()[1 + id];
            bool isUsed = false;
            if (good.price_type == 1)
            {
                isUsed = SingletonScript<DoodleGameUIManager>.Instance.costCoin(good.price, GameAttribute.costType.Hat);
            }
            else
            {
                isUsed = SingletonScript<DoodleGameUIManager>.Instance.costGem(good.price, GameAttribute.costType.Hat);
            }
            if (!isUsed)
            {
                return;
            }
            hats[id - 1] = 1;
            SingletonObject<GameAttribute>.instance.saveHats();
        }

        // Reached for owned hats and right after a successful purchase; a failed purchase has
        // already returned, leaving the worn hat unchanged.
        SingletonObject<GameAttribute>.instance.setInt(GameAttribute.DataType.currentHat, id);
        refresh();
    }

    //升级当前角色，经验条由UIManagerForMain的动画走完
    public void pressUpgradeButton()
    {
        SingletonObject<GameAttribute>.instance.levelUp();
        SingletonObject<UIManagerForMain>.instance.levelUpPlayerAction();
        refresh();
    }

    private void refresh()
    {
        GameAttribute attribute = SingletonObject<GameAttribute>.instance;
        int currentCharacter = attribute.getInt(GameAttribute.DataType.currentCharacter);
        int currentHat = attribute.getInt(GameAttribute.DataType.currentHat);

        for (int i = 1; i < 3; ++i)
        {
            character_buy_buttons[i].SetActiveRecursively(attribute.characters[i].isOwned == 0);
        }

        SingletonObject<UIManagerForMain>.instance.refreshPlayerHatUI(player_ui, playerVirtualId, currentHat);

        if (currentTag == Upgrade_Tag.profile)
        {
            CharacterData character = attribute.characters[playerVirtualId - 1];
            Level level = SingletonScript<Model>.Instance.getLv(character.lv);

            level_text.text = "Lv." + character.lv;
            health_text.text = level.health + "";
            attack_text.text = level.attack + "";
            story_text.text = SingletonScript<Model>.Instance.getPlayerText(player_texts[playerVirtualId - 1]);

            //只能升级当前角色，满级后不能升级
            int cost = attribute.levelUpCost();
            // Upgrade appears only for the current character and only when levelUpCost is not
            // negative; a cost of -1 hides the button.
            bool canUpgrade = playerVirtualId == currentCharacter && cost >= 0;
            upgrade_button.SetActiveRecursively(canUpgrade);
            if (canUpgrade)
            {
                upgrade_cost_text.text = cost + "";
                SingletonObject<UIManagerForMain>.instance.refreshUpgradeRed();
            }
        }
        else
        {
            List<Shop> shops = SingletonScript<Model>.Instance.getShops();
            int[] hats = attribute.hats;
            for (int i = 0; i < 6; ++i)
            {
                // Owned hats show an empty price, and the tick marks the hat whose id, i + 1,
                // equals currentHat.
                skin_price_texts[i].text = hats[i] == 1 ? "" : shops[2 + i].price + "";
                skin_ticks[i].SetActiveRecursively(i + 1 == currentHat);
            }
        }
    }

    private void refreshExpProgress()
    {
        if (currentTag != Upgrade_Tag.profile)
        {
            return;
        }
        CharacterData character = SingletonObject<GameAttribute>.instance.characters[playerVirtualId - 1];
        Level level = SingletonScript<Model>.Instance.getLv(character.lv);
        // Width is 0.12 + 0.544 × xp / level exp, from 0.12 when empty to 0.664 when full. For
        // example, 30 of 60 xp gives 0.392. The float cast prevents integer division.
        current_exp_progress.relativeSize.x = 0.12f + 0.544f * ((float)character.xp / level.exp);
    }
}
