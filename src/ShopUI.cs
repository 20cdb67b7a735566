/*
 * Binds the shop panel's scene objects to cached arrays, shows three tabs of goods (two
 * characters, six hats and four potion offers) and carries out purchases through the game's coin
 * and gem payment calls. init must run first: it finds the labels, sprites, buttons and tweens by
 * scene path and reads the model's shop rows in one fixed order, and the other UI methods index
 * those arrays. On entry, inShop clears the daily refill counters when the day has changed,
 * reprices the two refill offers, reselects the current tab and collapses the info popups. buy
 * turns a pressed name into a slot number, charges coins or gems, records ownership in
 * GameAttribute and re-runs hideBuyButton so owned or unlimited goods lose their buy buttons.
 * Character and hat info popups are scale tweens toggled by pressCharacterInfo and pressSkinInfo.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using jalriNor.Excel;
using jalriNor.Unity;
using Evtador.Data;
using System;


//商店界面相关的工具类
public class ShopUI : BaseUI {

    /// <summary>
    /// Groups the three scene objects that make up one tab: the tab button, its caption and the
    /// scroll view holding that tab's goods; findShopTag builds one per tab and showShopTag
    /// restyles them.
    /// </summary>
    public class shop_tag {
        public GameObject tag_button;
        public GameObject tag_text;
        public GameObject scroll_view;
    }

    /// <summary>
    /// Sprite data copied from two scene sprites in init and later put onto currency icons with
    /// SetAtlasSprite: coinIcon where price_type is 1, gemIcon for the gem-priced refill offers.
    /// </summary>
    public UISpriteData gemIcon;
    public UISpriteData coinIcon;
    /// <summary>
    /// Although public, init replaces each of these arrays with freshly sized ones filled by
    /// GameObject.Find whenever the model returns shop rows.
    /// </summary>
    public UILabel[] shop_character_tag_describe;
    public UILabel[] shop_character_tag_money;
    public UILabel[] shop_character_tag_buy_text;
    public UISprite[] shop_character_tag_money_icon;
    public GameObject[] shop_character_buy_button;
    public UISprite[] shop_character_buy_button_icon;

    public UILabel[] shop_skin_tag_describe;
    public UILabel[] shop_skin_tag_money;
    public UILabel[] shop_skin_tag_buy_text;
    public UISprite[] shop_skin_tag_money_icon;
    public GameObject[] shop_skin_buy_button;
    public GameObject[] shop_skin_items;

    public UISprite[] shop_skinbuy_button_icon;

    public UILabel[] shop_item_tag_money;
    public UILabel[] shop_item_tag_buy_text;
    public UISprite[] shop_item_tag_money_icon;
    public GameObject[] shop_item_buy_button;
    public UISprite[] shop_item_button_icon;

    /// <summary>
    /// Keyed by UIManagerForMain.SHOP_TAG_TYPE with shop_tag values; showShopTag reads it back with
    /// an as cast for every value of the enum.
    /// </summary>
    private System.Collections.Hashtable shop_tags;
    /// <summary>
    /// Shop rows per slot, indexed by slot number minus one; buy reads price, price_type and count
    /// from these. itemInfo entries 2 and 3 are objects built in init, and refreshPotionBuyState
    /// rewrites their price and price_type in place.
    /// </summary>
    private Shop[] charInfo;
    private Shop[] itemInfo;
    private Shop[] skinInfo;
    private TweenScale[] character_item_root;
    private TweenScale[] skin_info_root;

    /// <summary>
    /// Captions for hat slots 1 to 6 in order; init writes these into the hat labels instead of the
    /// row's desc.
    /// </summary>
    private string[] hat_names = { "Trilby", "Cowboy", "Clown", "Horse", "Mushroom", "Pharaoh" };

    /// <summary>
    /// Potion counters plus the floating text shown after a refill; each floating object carries a
    /// position tween and an alpha tween that are restarted together.
    /// </summary>
    private GameObject attack_title;
    private GameObject health_title;
    private UILabel attack_count_text;
    private UILabel health_count_text;
    private TweenPosition attack_action;
    private TweenPosition health_action;
    private TweenAlpha attack_action2;
    private TweenAlpha health_action2;

    /// <summary>
    /// Tab last passed to showShopTag and reopened by inShop; before any call it holds the enum's
    /// default value.
    /// </summary>
    private UIManagerForMain.SHOP_TAG_TYPE currentTag;

    /// <summary>
    /// Open flags for the two character info popups, flipped by pressCharacterInfo.
    /// </summary>
    private bool[] character_info_isShowing;
    /// <summary>
    /// 1-based number of the open hat popup, or 0 when none is open.
    /// </summary>
    private int current_skin_index;

    /// <summary>
    /// The tab table and tween arrays are created unconditionally, but every label, button, icon
    /// and row is filled only when getShops returns a list.
    /// </summary>
    public override void init() {
        shop_tags = new System.Collections.Hashtable();
        character_info_isShowing = new bool[2];
        character_item_root = new TweenScale[2];
        skin_info_root = new TweenScale[6];

        //tag
        shop_tags.Add(UIManagerForMain.SHOP_TAG_TYPE.character, findShopTag(UIManagerForMain.SHOP_TAG_TYPE.character));
        shop_tags.Add(UIManagerForMain.SHOP_TAG_TYPE.items, findShopTag(UIManagerForMain.SHOP_TAG_TYPE.items));
        shop_tags.Add(UIManagerForMain.SHOP_TAG_TYPE.skin, findShopTag(UIManagerForMain.SHOP_TAG_TYPE.skin));

        // Rows are consumed strictly in order through the shared counter j: rows 0 and 1 become
        // the characters, 2 to 7 the hats and 8 to 15 pass through the item loop, so the list
        // needs at least 16 rows and its order decides which price lands on which slot.
        List<Shop> infos = SingletonScript<Model>.Instance.getShops();
        if (infos != null) {
            // gemIcon is read from item slot 1's currency sprite before the item loop may set that
            // same sprite to the coin icon, so these two reads have to stay ahead of the loop.
            coinIcon = GameObject.Find("UI Root/Camera/Anchor/shoppanel/title/money2_bg/money2_icon").GetComponent<UISprite>().GetAtlasSprite();
            gemIcon = GameObject.Find("UI Root/Camera/Anchor/shoppanel/shop_items_scroll/shop_item1/buy_item_1/shop_goodbuy3").GetComponent<UISprite>().GetAtlasSprite();
            shop_character_tag_describe = new UILabel[2];
            shop_character_tag_money = new UILabel[2];
            shop_character_tag_money_icon = new UISprite[2];
            shop_character_buy_button = new GameObject[2];
            shop_character_buy_button_icon = new UISprite[2];
            shop_character_tag_buy_text = new UILabel[2];

			charInfo = new Shop[2];
			// j is never reset between the three loops; it carries the row position from
			// characters to hats to items.
			int j = 0;
			for (int i = 0; i < 2; i++)
			{
				Shop npc = infos [j];
				j++;
				shop_character_tag_describe[i] = GameObject.Find("UI Root/Camera/Anchor/shoppanel/shop_character_scroll/shop_item" + (i + 1) + "/shop_goods2_txt").GetComponent<UILabel>();
				// Characters show their row's desc and price, but their currency icon and button
				// sprite are left as placed in the scene whatever price_type says.
				shop_character_tag_describe[i].text = npc.desc;
				shop_character_tag_buy_text[i] = GameObject.Find("UI Root/Camera/Anchor/shoppanel/shop_character_scroll/shop_item"+(i+1) + "/buy_character_" + (i + 1) + "/shop_buy_button_txt").GetComponent<UILabel>();
				shop_character_tag_money[i] = GameObject.Find("UI Root/Camera/Anchor/shoppanel/shop_character_scroll/shop_item"+(i+1) + "/buy_character_" + (i + 1) + "/shop_item2_price_txt").GetComponent<UILabel>();
				shop_character_tag_money[i].text = npc.price + "";
				shop_character_tag_money_icon[i] = GameObject.Find("UI Root/Camera/Anchor/shoppanel/shop_character_scroll/shop_item"+(i+1) + "/buy_character_" + (i + 1) + "/shop_item2_currency").GetComponent<UISprite>();
				shop_character_buy_button[i] = GameObject.Find("UI Root/Camera/Anchor/shoppanel/shop_character_scroll/shop_item"+(i+1) + "/buy_character_" + (i + 1));
				charInfo[i] = npc;
				shop_character_buy_button_icon[i] = GameObject.Find("UI Root/Camera/Anchor/shoppanel/shop_character_scroll/shop_item"+(i+1) + "/buy_character_" + (i + 1) + "/buy_bg").GetComponent<UISprite>();

			}

			//skin
			shop_skin_tag_describe = new UILabel[6];
			shop_skin_tag_money = new UILabel[6];
			shop_skin_tag_buy_text = new UILabel[6];
			shop_skin_tag_money_icon = new UISprite[6];
			shop_skin_buy_button = new GameObject[6];
			shop_skin_items = new GameObject[6];
			shop_skinbuy_button_icon = new UISprite[6];
			skinInfo = new Shop[6];

			for (int ii = 0; ii < 6; ii++)
			{
				Shop npc = infos[j];
				j++;
				shop_skin_tag_describe[ii] = GameObject.Find("UI Root/Camera/Anchor/shoppanel/shop_skin_scroll/shop_item" + (ii + 1) + "/shop_goods2_txt").GetComponent<UILabel>();
				// Hats use the fixed captions from hat_names rather than the row text.
				shop_skin_tag_describe[ii].text = hat_names[ii];
				shop_skin_tag_buy_text[ii] = GameObject.Find("UI Root/Camera/Anchor/shoppanel/shop_skin_scroll/shop_item"+(ii+1) + "/buy_skin_" + (ii + 1) + "/shop_buy_button_txt").GetComponent<UILabel>();
				shop_skin_tag_money[ii] = GameObject.Find("UI Root/Camera/Anchor/shoppanel/shop_skin_scroll/shop_item"+(ii+1) + "/buy_skin_" + (ii + 1) + "/shop_item2_price_txt").GetComponent<UILabel>();
				shop_skin_tag_money[ii].text = npc.price + "";
				shop_skin_tag_money_icon[ii] = GameObject.Find("UI Root/Camera/Anchor/shoppanel/shop_skin_scroll/shop_item"+(ii+1) + "/buy_skin_" + (ii + 1) + "/shop_item2_currency").GetComponent<UISprite>();
				shop_skin_items[ii] = GameObject.Find("UI Root/Camera/Anchor/shoppanel/shop_skin_scroll/shop_item"+(ii+1));
				shop_skinbuy_button_icon[ii] = GameObject.Find("UI Root/Camera/Anchor/shoppanel/shop_skin_scroll/shop_item"+(ii+1) + "/buy_skin_" + (ii + 1) + "/buy_bg").GetComponent<UISprite>();
				// price_type 1 means coins: the slot gets the coin icon, the blue button sprite
				// and white text with a black outline; other types keep the scene's default look.
				if (npc.price_type == 1)
				{
					shop_skin_tag_money_icon[ii].SetAtlasSprite(coinIcon);
					shop_skinbuy_button_icon[ii].spriteName = "Buy-Now-Bule_button";
					shop_skin_tag_money[ii].color = Color.white;
					shop_skin_tag_money[ii].effectColor = Color.black;
					shop_skin_tag_buy_text[ii].color = Color.white;
					shop_skin_tag_buy_text[ii].effectColor = Color.black;
				}
				shop_skin_buy_button[ii] = GameObject.Find("UI Root/Camera/Anchor/shoppanel/shop_skin_scroll/shop_item"+(ii+1) + "/buy_skin_" + (ii + 1));
				skinInfo[ii] = npc;

			}
			//items
			shop_item_tag_money = new UILabel[4];
			shop_item_tag_money_icon = new UISprite[4];
			shop_item_buy_button = new GameObject[4];
			shop_item_tag_buy_text = new UILabel[4];
			shop_item_button_icon = new UISprite[4];
			itemInfo = new Shop[4];

			// Eight passes step j past eight rows, but only slots 0 to 3 are filled; for i from 4
			// to 7 the row is read and then skipped by the continue below.
			for (int i = 0; i < 8; i++)
			{
				Shop npc = infos[j];
				j++;
				//forced modifier
				if (i == 2)
				{
					// Slots 2 and 3, the health and attack refills, ignore their rows and get a
					// fresh Shop with count 1, so each refill purchase adds one potion; the price
					// and price_type set here are overwritten by refreshPotionBuyState once inShop
					// runs.
					npc = new Shop();
					npc.count = 1;
					npc.price = 50;
					npc.price_type = 2;
				}
				if (i == 3)
				{
					npc = new Shop();
					npc.count = 1;
					npc.price = 50;
					npc.price_type = 2;
				} else if(i >= 4) continue;
				// For i = 0 the nodes sit under shop_item1/buy_item_1; buy strips the
				// nine-character prefix from strings shaped like buy_item_1 to get the slot
				// number.
				shop_item_tag_money[i] = GameObject.Find("UI Root/Camera/Anchor/shoppanel/shop_items_scroll/shop_item" + (i + 1) + "/buy_item_" + (i + 1) + "/shop_goodbuy_txt").GetComponent<UILabel>();

				shop_item_tag_money[i].text = npc.price + "";
				shop_item_tag_buy_text[i] = GameObject.Find("UI Root/Camera/Anchor/shoppanel/shop_items_scroll/shop_item" + (i + 1) + "/buy_item_" + (i + 1) + "/shop_goodbuy2_txt").GetComponent<UILabel>();
				// Only coin-priced items are restyled here; gem-priced ones keep the scene's
				// styling until refreshPotionBuyState sets slots 2 and 3 explicitly.
				if (npc.price_type == 1)
				{
					shop_item_tag_money[i].color = Color.white;
					shop_item_tag_money[i].effectColor = Color.black;
					shop_item_tag_buy_text[i].color = Color.white;
					shop_item_tag_buy_text[i].effectColor = Color.black;
				}
				shop_item_tag_money_icon[i] = GameObject.Find("UI Root/Camera/Anchor/shoppanel/shop_items_scroll/shop_item" + (i + 1) + "/buy_item_" + (i + 1) + "/shop_goodbuy3").GetComponent<UISprite>();
				if (npc.price_type == 1)
				{
					shop_item_tag_money_icon[i].SetAtlasSprite(coinIcon);
				}
				shop_item_buy_button[i] = GameObject.Find("UI Root/Camera/Anchor/shoppanel/shop_items_scroll/shop_item" + (i + 1) + "/buy_item_" + (i + 1));
				itemInfo[i] = npc;
				shop_item_button_icon[i] = GameObject.Find("UI Root/Camera/Anchor/shoppanel/shop_items_scroll/shop_item"+(i+1) + "/buy_item_" + (i + 1) + "/buy_bg").GetComponent<UISprite>();

				if (npc.price_type == 1)
				{
					shop_item_button_icon[i].spriteName = "Buy-Now-Bule_button";
				}

			}


			attack_title = GameObject.Find("UI Root/Camera/Anchor/shoppanel/attack");
			health_title = GameObject.Find("UI Root/Camera/Anchor/shoppanel/heallth");
			attack_count_text = GameObject.Find("UI Root/Camera/Anchor/shoppanel/attack/attack_number_txt").GetComponent<UILabel>();
			health_count_text = GameObject.Find("UI Root/Camera/Anchor/shoppanel/heallth/health_number_txt").GetComponent<UILabel>();
			// Position and alpha tweens are taken from the same object, which is why the potion
			// actions restart both.
			attack_action = GameObject.Find("UI Root/Camera/Anchor/shoppanel/attack_number_action_txt").GetComponent<TweenPosition>();
			health_action = GameObject.Find("UI Root/Camera/Anchor/shoppanel/health_number_action_txt").GetComponent<TweenPosition>();
			attack_action2 = GameObject.Find("UI Root/Camera/Anchor/shoppanel/attack_number_action_txt").GetComponent<TweenAlpha>();
			health_action2 = GameObject.Find("UI Root/Camera/Anchor/shoppanel/health_number_action_txt").GetComponent<TweenAlpha>();

			// Popup roots for the two characters; index 0 belongs to character slot 1.
			character_item_root[0] = GameObject.Find("UI Root/Camera/Anchor/shoppanel/shop_character_scroll/shop_item1/character_info_root").GetComponent<TweenScale>();
			character_item_root[1] = GameObject.Find("UI Root/Camera/Anchor/shoppanel/shop_character_scroll/shop_item2/character_info_root").GetComponent<TweenScale>();

			for (int i = 0; i < 6; i++)
			{
				skin_info_root[i] = GameObject.Find("UI Root/Camera/Anchor/shoppanel/shop_skin_scroll/shop_item" + (i + 1) + "/skin_info_root").GetComponent<TweenScale>();
			}
		}


    }

    //进入商店界面，显示默认标签
    public void initShopInfo() {
        //character
        for (int i = 0; i < 2; i++) {
            // Disabling the tweens matters because disPlayCharacterInfo treats an enabled tween as
            // one still playing and reverses it instead of starting fresh.
            character_info_isShowing[i] = false;
            character_item_root[i].enabled = false;
        }
        hideCharacterInfo();
        for (int i = 0; i < 6; i++) {
            skin_info_root[i].enabled = false;
        }
        hideSkinInfo();
        // 0 records that no hat popup is open, matching the alpha reset just done by hideSkinInfo.
        current_skin_index = 0;

    }

    /// <summary>
    /// Ticks divided by TicksPerDay truncates to a whole local day number, e.g. ticks worth 2.5
    /// days give 2. When the stored day differs, both refill counters drop to 0 and the new day is
    /// stored, so each refill returns to its first-purchase price once per day.
    /// </summary>
    private void refreshPotionBuyTick() {
        int day = SingletonObject<GameAttribute>.instance.getInt(GameAttribute.DataType.shopPotionDay);
        int date = (int)(DateTime.Now.Ticks / TimeSpan.TicksPerDay);
        if (day != date) {
            SingletonObject<GameAttribute>.instance.setInt(GameAttribute.DataType.shopHealthBuyTick, 0);
            SingletonObject<GameAttribute>.instance.setInt(GameAttribute.DataType.shopAttackBuyTick, 0);
            SingletonObject<GameAttribute>.instance.setInt(GameAttribute.DataType.shopPotionDay, date);
        }
    }

    /// <summary>
    /// A tick of 0 (no refill bought today) prices the refill at 100 with price_type 1 (coins); a
    /// tick of 1 gives 10 with price_type 2 (gems). Icon, text colours, button sprite and price
    /// label are then all set, since the same cells may hold the other currency's styling from
    /// earlier.
    /// </summary>
    private void refreshPotionBuyState() {
        int healthBuyTick = SingletonObject<GameAttribute>.instance.getInt(GameAttribute.DataType.shopHealthBuyTick, 0);

        int attackBuyTick = SingletonObject<GameAttribute>.instance.getInt(GameAttribute.DataType.shopAttackBuyTick, 0);

        // Needs init to have built itemInfo and the item label arrays; with itemInfo null nothing
        // is repriced.
        if (itemInfo != null) {
            if (healthBuyTick == 0) {
                itemInfo[2].price_type = 1;
				itemInfo[2].price = 100;
            } else {
                itemInfo[2].price_type = 2;
				itemInfo[2].price = 10;
            }

            // Example: health tick 0 shows 100 with the coin icon and blue button; after one
            // purchase it shows 10 with the gem icon, black text with white outline and
            // Buy-Now_button.
            if (itemInfo[2].price_type == 1)
            {
                shop_item_tag_money_icon[2].SetAtlasSprite(coinIcon);
                shop_item_tag_money[2].color = Color.white;
                shop_item_tag_money[2].effectColor = Color.black;
                shop_item_tag_buy_text[2].color = Color.white;
                shop_item_tag_buy_text[2].effectColor = Color.black;
                shop_item_button_icon[2].spriteName = "Buy-Now-Bule_button";
            } else {
                shop_item_tag_money_icon[2].SetAtlasSprite(gemIcon);
                shop_item_tag_money[2].color = Color.black;
                shop_item_tag_money[2].effectColor = Color.white;
                shop_item_tag_buy_text[2].color = Color.black;
                shop_item_tag_buy_text[2].effectColor = Color.white;
                shop_item_button_icon[2].spriteName = "Buy-Now_button";
            }

			shop_item_tag_money[2].text = itemInfo[2].price + "";

			if (attackBuyTick == 0)
			{
				itemInfo[3].price_type = 1;
				itemInfo[3].price = 100;
			}
			else
			{
				itemInfo[3].price_type = 2;
				itemInfo[3].price = 10;
			}

			if (itemInfo[3].price_type == 1)
			{
				shop_item_tag_money_icon[3].SetAtlasSprite(coinIcon);
				shop_item_tag_money[3].color = Color.white;
				shop_item_tag_money[3].effectColor = Color.black;
				shop_item_tag_buy_text[3].color = Color.white;
				shop_item_tag_buy_text[3].effectColor = Color.black;
				shop_item_button_icon[3].spriteName = "Buy-Now-Bule_button";
			} else {
				shop_item_tag_money_icon[3].SetAtlasSprite(gemIcon);
				shop_item_tag_money[3].color = Color.black;
				shop_item_tag_money[3].effectColor = Color.white;
				shop_item_tag_buy_text[3].color = Color.black;
				shop_item_tag_buy_text[3].effectColor = Color.white;
				shop_item_button_icon[3].spriteName = "Buy-Now_button";
			}

			shop_item_tag_money[3].text = itemInfo[3].price + "";

        }
    }

    //显示某一标签
    public void showShopTag(UIManagerForMain.SHOP_TAG_TYPE type) {
        // Stored so inShop can reopen this tab on the next visit.
        currentTag = type;
        foreach (UIManagerForMain.SHOP_TAG_TYPE key in System.Enum.GetValues(typeof(UIManagerForMain.SHOP_TAG_TYPE))) {
            shop_tag tag = shop_tags[key] as shop_tag;

            if (type == key) {
                tag.scroll_view.SetActiveRecursively(true);
                // The selected tab gets the RGB tint (0.243, 0.682, 1), full height
                // (relativeSize.y 1) and caption offset 0.45; the others turn white at 0.8 height
                // with offset 0.3.
                tag.tag_button.GetComponent<UISprite>().color = new Color(0.24313726f, 0.68235296f, 1f, 1f);
                tag.tag_button.GetComponent<UIStretch>().relativeSize.y = 1f;
                UILabel label = tag.tag_text.GetComponent<UILabel>();
                label.color = Color.white;
                label.effectColor = Color.black;
                tag.tag_text.GetComponent<UIAnchor>().relativeOffset.y = 0.45f;
                // Runs only for the selected tab, and that call also decides whether the potion
                // counters are visible.
                hideBuyButton(type);
            } else {
                tag.scroll_view.SetActiveRecursively(false);
                tag.tag_button.GetComponent<UISprite>().color = Color.white;
                tag.tag_button.GetComponent<UIStretch>().relativeSize.y = 0.8f;
                UILabel label = tag.tag_text.GetComponent<UILabel>();
                label.color = Color.black;
                label.effectColor = Color.white;
                tag.tag_text.GetComponent<UIAnchor>().relativeOffset.y = 0.3f;
            }

        }
    }

    private void hideOrShowPotionTitle(bool isShow) {
        health_title.SetActiveRecursively(isShow);
        attack_title.SetActiveRecursively(isShow);
    }

    /// <summary>
    /// Activates the floating text object, then restarts both tweens from their start; inShop
    /// deactivates the object again on each entry.
    /// </summary>
    private void healthPotionAction() {
        health_action.gameObject.active = true;
        health_action.enabled = true;
        health_action.ResetToBeginning();


        health_action2.enabled = true;
        health_action2.ResetToBeginning();

    }

    private void attackPotionAction() {
        attack_action.gameObject.active = true;
        attack_action.enabled = true;
        attack_action.ResetToBeginning();


        attack_action2.enabled = true;
        attack_action2.ResetToBeginning();

    }

    private void refreshPotionCount() {
        // A nonzero infinite flag replaces the number with the word infinite.
        if (SingletonObject<GameAttribute>.instance.getInt(GameAttribute.DataType.healthPotionInfinite) == 0) {
            int count1 = SingletonObject<GameAttribute>.instance.getInt(GameAttribute.DataType.healthPotion);
            health_count_text.text = string.Empty + count1;
        } else {
            health_count_text.text = "infinite";
        }

        if (SingletonObject<GameAttribute>.instance.getInt(GameAttribute.DataType.atkPotionInfinite) == 0) {
            int count2 = SingletonObject<GameAttribute>.instance.getInt(GameAttribute.DataType.atkPotion);

            attack_count_text.text = string.Empty + count2;
        } else {
            attack_count_text.text = "infinite";
        }
    }

    //隐藏按钮：已解锁的，或者道具隐藏
    public void hideBuyButton(UIManagerForMain.SHOP_TAG_TYPE type) {
        switch (type) {
            case UIManagerForMain.SHOP_TAG_TYPE.character:
                {

                    // Shop slot i corresponds to characters[i + 1], the same offset buy uses; the
                    // button stays active only while isOwned is 0.
                    CharacterData[] chars = SingletonObject<GameAttribute>.instance.characters;
                    if (chars != null) {
                        for (int i = 0; i < 2; i++) {
                            if (shop_character_buy_button[i] != null) {
                                shop_character_buy_button[i].SetActiveRecursively(chars[i + 1].isOwned == 0);
                            }
                        }
                    }
                    hideOrShowPotionTitle(false);

                }
                break;
            case UIManagerForMain.SHOP_TAG_TYPE.items:
                {
                    int healthPotionInfinite = SingletonObject<GameAttribute>.instance.getInt(GameAttribute.DataType.healthPotionInfinite);
                    int atkPotionInfinite = SingletonObject<GameAttribute>.instance.getInt(GameAttribute.DataType.atkPotionInfinite);

                    // Each of these is true while its infinite flag is 0, and only then do buttons
                    // stay: buying unlimited health hides both its own button (slot 0) and the
                    // health refill (slot 2); attack uses slots 1 and 3.
                    bool isHealthInfinite = healthPotionInfinite == 0;
                    bool isAtkInfinite = atkPotionInfinite == 0;
                    shop_item_buy_button[0].SetActiveRecursively(isHealthInfinite);
                    shop_item_buy_button[1].SetActiveRecursively(isAtkInfinite);
                    shop_item_buy_button[2].SetActiveRecursively(isHealthInfinite);
                    shop_item_buy_button[3].SetActiveRecursively(isAtkInfinite);

                    hideOrShowPotionTitle(true);

                    refreshPotionCount();
                }
                break;
            case UIManagerForMain.SHOP_TAG_TYPE.skin:
                {

                    // hats[i] of 0 means the hat is not bought, so its button shows.
                    int[] hats = SingletonObject<GameAttribute>.instance.hats;
                    if (hats != null) {
                        for (int i = 0; i < 6; i++) {
                            if (shop_skin_buy_button[i] != null) {
                                shop_skin_buy_button[i].SetActiveRecursively(hats[i] == 0);
                            }
                        }
                    }
                    hideOrShowPotionTitle(false);
                }
                break;
            default:
                break;
        }
    }

    //返回某个标签对象，为此标签用到的游戏对象
    private shop_tag findShopTag(UIManagerForMain.SHOP_TAG_TYPE type) {
        // Paths come from the enum value's name: character yields shop_character_scroll and
        // shop_character/shop_character_buy_button, items yields shop_items_scroll, so renaming an
        // enum member changes which objects are found.
        return new shop_tag() 
        {
            scroll_view = GameObject.Find("UI Root/Camera/Anchor/shoppanel/shop_" + type + "_scroll"),
            tag_button = GameObject.Find("UI Root/Camera/Anchor/shoppanel/shop_" + type + "/shop_" + type + "_buy_button"),
            tag_text = GameObject.Find("UI Root/Camera/Anchor/shoppanel/shop_" + type + "/shop_" + type + "_buy_button_txt")
        };
    }


    /// <summary>
    /// The action is chosen by substring and the slot by position: characters drop 14 characters,
    /// so buy_character_2 gives 2; items and hats drop 9, so buy_item_3 gives 3 and buy_skin_6
    /// gives 6. A strings containing gems does nothing.
    /// </summary>
    public void buy(string p) {
        if (p.Contains("character")) {
            //购买角色

            String i = p.Substring(14);
            int id = int.Parse(i);
            Shop good = charInfo[id - 1];
            // Slot 1 is charged under SpeedCharacter and any other slot under RubyCharacter.
            GameAttribute.costType type = id == 1 ? GameAttribute.costType.SpeedCharacter : GameAttribute.costType.RubyCharacter;

            // Uses characters[id], the same plus-one offset as hideBuyButton; an owned character
            // returns before any payment.
            CharacterData character = SingletonObject<GameAttribute>.instance.characters[id];
            if (character.isOwned == 1) {
                return;
            }

            bool isUsed = false;


            // price_type 1 pays in coins, anything else in gems; isUsed stays false when the
            // payment call returns false, leaving ownership untouched.
            if (good.price_type == 1) {
                isUsed = costGold(good.price, type);
            } else {
                isUsed = costGem(good.price, type);
            }

			// Ownership is set and saved before the refresh so hideBuyButton sees isOwned 1;
			// currentCharacter then gets id + 1, e.g. slot 1 stores 2.
			if (isUsed) {
				character.isOwned = 1;
				SingletonObject<GameAttribute>.instance.saveCharacter();
				hideBuyButton(UIManagerForMain.SHOP_TAG_TYPE.character);


				SingletonObject<GameAttribute>.instance.setInt(GameAttribute.DataType.currentCharacter, (id + 1));
			}


        } else if (p.Contains("item")) {
            //购买道具
            string i = p.Substring(9);
            int id = int.Parse(i);
            Shop good = itemInfo[id - 1];
            // Slots 1 and 2 always charge gems, whatever price_type their row holds.
            if (id == 1) {
                if (costGem(good.price, GameAttribute.costType.HP_max)) {
                    SingletonObject<GameAttribute>.instance.setInt(GameAttribute.DataType.healthPotionInfinite, 1);
                    hideBuyButton(UIManagerForMain.SHOP_TAG_TYPE.items);
                }

            } else if (id == 2) {
                if (costGem(good.price, GameAttribute.costType.ATK_max)) {
                    SingletonObject<GameAttribute>.instance.setInt(GameAttribute.DataType.atkPotionInfinite, 1);
                    hideBuyButton(UIManagerForMain.SHOP_TAG_TYPE.items);
                }

            } else if (id == 3 || id == 4) {
                // Slot 3 is the health refill under Refill, slot 4 the attack refill under
                // AttackRefill.
                GameAttribute.costType type = id == 3 ? GameAttribute.costType.Refill : GameAttribute.costType.AttackRefill;

                bool isUsed = false;


                if (good.price_type == 1) {
                    isUsed = costGold(good.price, type);
                } else {
                    isUsed = costGem(good.price, type);
                }

				if (isUsed) {

					// On success one refill adds good.count potions, plays the floating text, sets
					// the day's tick to 1 and reprices, e.g. the first health refill of a day
					// costs 100 coins and the next costs 10 gems until inShop runs on a later day.
					if (id == 3) {
						SingletonObject<GameAttribute>.instance.addPotion(GameAttribute.PotionType.health, good.count);
						healthPotionAction();
						SingletonObject<GameAttribute>.instance.setInt(GameAttribute.DataType.shopHealthBuyTick, 1);
						refreshPotionBuyState();

					} else {
						SingletonObject<GameAttribute>.instance.addPotion(GameAttribute.PotionType.attack, good.count);
						attackPotionAction();
						SingletonObject<GameAttribute>.instance.setInt(GameAttribute.DataType.shopAttackBuyTick, 1);
						refreshPotionBuyState();
					}

				}
            }
            // Runs after every item branch, paid or not, so counters and buttons follow the stored
            // state.
            refreshPotionCount();
            hideBuyButton(UIManagerForMain.SHOP_TAG_TYPE.items);
        } else if (p.Contains("gems")) {

        } else if (p.Contains("skin")) {
            //购买皮肤
            string i = p.Substring(9);
            int id = int.Parse(i);
            Shop good = skinInfo[id - 1];

            int[] boughtSkin = SingletonObject<GameAttribute>.instance.hats;
            // hats is indexed from 0 while currentHat stores the 1-based id, e.g. buying slot 2
            // sets hats[1] and currentHat 2.
            if (boughtSkin[id - 1] == 1) {
                return;
            }

			// Both branches do the same bookkeeping and differ only in the payment call.
			if (good.price_type == 1) {
				if (costGold(good.price, GameAttribute.costType.Hat)) {
					boughtSkin[id - 1] = 1;
					SingletonObject<GameAttribute>.instance.saveHats();
					SingletonObject<GameAttribute>.instance.setInt(GameAttribute.DataType.currentHat, id);
				}
            } else {
				if (costGem(good.price, GameAttribute.costType.Hat)) {
					boughtSkin[id - 1] = 1;
					SingletonObject<GameAttribute>.instance.saveHats();
					SingletonObject<GameAttribute>.instance.setInt(GameAttribute.DataType.currentHat, id);
				}
            }
            // Refreshed whether or not the payment went through.
            hideBuyButton(UIManagerForMain.SHOP_TAG_TYPE.skin);


        }
    }

    /// <summary>
    /// Callers treat true as payment made and grant the goods only then.
    /// </summary>
    private bool costGem(int count, GameAttribute.costType type) {
        return SingletonScript<DoodleGameUIManager>.Instance.costGem(count,type);
    }

    private bool costGold(int count, GameAttribute.costType type) {
		return SingletonScript<DoodleGameUIManager>.Instance.costCoin(count, type);
    }

    //进入商店界面
    public void inShop() {
        // The day check must clear the ticks before refreshPotionBuyState reads them, or the
        // second-purchase price from an earlier day would show; then the tab is reselected, popups
        // collapse and the floating texts are hidden until a refill plays them.
        refreshPotionBuyTick();
        refreshPotionBuyState();
        SingletonObject<UIManagerForMain>.instance.showShopTag(currentTag);
        initShopInfo();
        health_action.gameObject.active = false;
        attack_action.gameObject.active = false;
    }

    /// <summary>
    /// Any string containing 1 selects popup 1, everything else popup 2. Opening one snaps the
    /// other shut by alpha 0 and its flag, without running its tween.
    /// </summary>
    public void pressCharacterInfo(string p) {
        if (p.Contains("1")) {
            character_info_isShowing[0] = !character_info_isShowing[0];
            disPlayCharacterInfo(1, character_info_isShowing[0]);
            if (character_info_isShowing[1]) {
                character_info_isShowing[1] = false;
                character_item_root[1].gameObject.GetComponent<UIWidget>().alpha = 0f;
            }
        } else {
            character_info_isShowing[1] = !character_info_isShowing[1];
            disPlayCharacterInfo(2, character_info_isShowing[1]);
            if (character_info_isShowing[0]) {
                character_info_isShowing[0] = false;
                character_item_root[0].gameObject.GetComponent<UIWidget>().alpha = 0f;
            }
        }
    }

    private void hideCharacterInfo() {
        for (int i = 0; i < 2; i++) {
            character_item_root[i].gameObject.GetComponent<UIWidget>().alpha = 0;
        }
    }


    /// <summary>
    /// index is 1-based.
    /// </summary>
    private void disPlayCharacterInfo(int index, bool isShow) {

        // While the popup's UIStretch is enabled, the call changes neither alpha nor tween.
        if (character_item_root[index - 1].gameObject.GetComponent<UIStretch>().enabled) {
            return;
        }
        character_item_root[index - 1].gameObject.GetComponent<UIWidget>().alpha = 1f;
        // An enabled tween is treated as still playing and is reversed from where it is, so a
        // quick second press sends an opening popup back; from and to are left as they were.
        if (character_item_root[index - 1].enabled) {
            character_item_root[index - 1].PlayReverse();
            return;
        }



        // Scale runs between 1 and 0.00001 on x and y, with z kept at 1.
        if (isShow) {
            character_item_root[index - 1].to = new Vector3(1, 1, 1);
            character_item_root[index - 1].from = new Vector3(0.00001f, 0.00001f, 1);
        } else {

            character_item_root[index - 1].from = new Vector3(1, 1, 1);
            character_item_root[index - 1].to = new Vector3(0.00001f, 0.00001f, 1);
        }



        // ResetToBeginning puts the scale at from before the 0.2-second tween is enabled to play.
        character_item_root[index - 1].ResetToBeginning();
        character_item_root[index - 1].duration = 0.2f;
        character_item_root[index - 1].enabled = true;
    }

    /// <summary>
    /// Characters from index 15 on are the 1-based hat number; an empty remainder returns without
    /// changes.
    /// </summary>
    public void pressSkinInfo(string p) {

        string index = p.Substring(15);
        if (string.IsNullOrEmpty(index)) {
            return;
        }
        int i = int.Parse(index);
        // Shows the pressed hat unless it is already the open one, in which case it closes.
        displaySkinInfo(i, !(i == current_skin_index));
        // Example: with hat 3 open, pressing 5 opens 5, snaps 3 to alpha 0 and stores 5; pressing
        // 5 again closes it and stores 0.
        if (i != current_skin_index && current_skin_index != 0) {
            skin_info_root[current_skin_index - 1].gameObject.GetComponent<UIWidget>().alpha = 0f;
        }
        if (i == current_skin_index) {
            current_skin_index = 0;
        } else {
            current_skin_index = i;
        }
    }

    private void hideSkinInfo() {
        for (int i = 0; i < 6; i++) {
            skin_info_root[i].gameObject.GetComponent<UIWidget>().alpha = 0;
        }
    }


    /// <summary>
    /// Same flow as disPlayCharacterInfo, applied to the hat popup roots with a 1-based index.
    /// </summary>
    private void displaySkinInfo(int index, bool isShow) {

        if (skin_info_root[index - 1].gameObject.GetComponent<UIStretch>().enabled) {
            return;
        }
        skin_info_root[index - 1].gameObject.GetComponent<UIWidget>().alpha = 1f;
        if (skin_info_root[index - 1].enabled) {
            skin_info_root[index - 1].PlayReverse();
            return;
        }



        if (isShow) {
            skin_info_root[index - 1].to = new Vector3(1, 1, 1);
            skin_info_root[index - 1].from = new Vector3(0.00001f, 0.00001f, 1);
        } else {

            skin_info_root[index - 1].from = new Vector3(1, 1, 1);
            skin_info_root[index - 1].to = new Vector3(0.00001f, 0.00001f, 1);
        }



        // ResetToBeginning puts the scale at from before the 0.2-second tween is enabled to play.
        skin_info_root[index - 1].ResetToBeginning();
        skin_info_root[index - 1].duration = 0.2f;
        skin_info_root[index - 1].enabled = true;
    }
}
