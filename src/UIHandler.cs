/*
 * Turns each named UI event into a game action. A click sound plays first. A switch on the exact
 * event name then opens or closes UI states through DoodleGameUIManager's Next and Last calls,
 * spends energy, gems or coins, toggles pause, or changes scene. After the switch, substring and
 * regex checks on the same name handle whole families of buttons: shop and upgrade purchases,
 * level selection, diamond and coin packs, and daily rewards. Every scene change stores the target
 * name in LoadingManger.levelName. The static loaders are static so other code can call them
 * without an instance of this component.
 */
using UnityEngine;
using jalriNor.Unity;
using jalriNor.UI;
using jalriNor.Cs;
using LitJson;
using System;
using System.Text.RegularExpressions;
using Evtador.Data;

public class UIHandler : MonoBehaviour {
	
	#region 单例管理的动作
	public void Start(){
		// Events reach OnHandleAction only after this subscription, so no case below runs until
		// Unity has called Start on an active instance.
		SingletonScript<UIActionHandler>.Instance.onHandleAction += OnHandleAction;
	}
	
	/// <summary>
	/// The result is true for every event, matched or not, because the only return is at the end. A
	/// name can trigger a switch case and also one or more of the pattern checks that follow the
	/// switch.
	/// </summary>
	public virtual bool OnHandleAction(UIAction uiAction, string actionValue, UIEvent uiEvent) {
		// No click sound plays while the level type is loading. Names containing "back", such as
		// "back_button" or "fast result_main_back_btn", get the back sound instead of the normal
		// one.
		if(SingletonObject<LevelTag>.instance.lType != LevelTag.LTYPE.loading){
			if(uiEvent.name.Contains("back")){
				SingletonObject<SoundManager>.instance.PlayingSound("Button_back");
			}
			else{
				SingletonObject<SoundManager>.instance.PlayingSound("Button");
			}
		}
		switch(uiEvent.name) {
	        case "main_normal_start_button":
	            // Devices flagged as very low go straight to the SuperRun scene and skip the level
	            // select state.
	            if(SysInfoManager.IsSysLevelVeryLow) {
	                loadLevel("SuperRun");
	            }
	            else {
	                SingletonScript<DoodleGameUIManager>.Instance.Next(DoodleGameUIManager.STATE_LEVEL);
	            }
			break;
			case "main_normal_start_button_tutorial":
				int tutorialPosition = SingletonObject<GameAttribute>.instance.getInt(GameAttribute.DataType.tutorial);
                // The tutorial step moves forward only when it is exactly 2, so it goes from 2 to
                // 3. Any other value is left alone, so pressing again cannot skip later steps.
                if(tutorialPosition==2) {
					SingletonObject<GameAttribute>.instance.setInt(GameAttribute.DataType.tutorial,tutorialPosition+1);
				}
				SingletonScript<DoodleGameUIManager>.Instance.Next(DoodleGameUIManager.STATE_LEVEL);
			break;
			case "main_fast_start_button_tutorial":
				int tutorialPosition2 = SingletonObject<GameAttribute>.instance.getInt(GameAttribute.DataType.tutorial);
                // The same single-step rule applies here: step 4 becomes 5, and any other value is
                // unchanged.
                if(tutorialPosition2==4) {
					SingletonObject<GameAttribute>.instance.setInt(GameAttribute.DataType.tutorial,tutorialPosition2+1);
				}
				loadFast();
			break;
			case "main_fast_start_button":
	            if(SysInfoManager.IsSysLevelVeryLow) {
	                loadLevel("SuperRun");
	            }
	            else {
	                loadFast();
	            }
			break;
			case "game（normal)_purse_button":
	            SingletonScript<DoodleGameUIManager>.Instance.Next(DoodleGameUIManager.STATE_PAUSE);
				// Pausing sets the shared isPaused flag and hides the in-game buttons. Normal mode
				// uses UIManager and fast mode uses UIMangerForFast.
				SingletonScript<SingletonAttribute>.Instance.isPaused =true;
				SingletonObject<UIManager>.instance.hideOrShowButton(false);
			break;
			case "game（fast)_purse_button":
	            SingletonScript<DoodleGameUIManager>.Instance.Next(DoodleGameUIManager.STATE_PAUSE);
				SingletonScript<SingletonAttribute>.Instance.isPaused = true;
				SingletonObject<UIMangerForFast>.instance.hideOrShowButton(false);
			break;
			case "pause_continue_button":
	            SingletonScript<DoodleGameUIManager>.Instance.Last();
				SingletonScript<SingletonAttribute>.Instance.isPaused =false;
				// Resuming picks the button manager from the current level type, because the
				// continue button is shared by both modes.
				if(SingletonObject<LevelTag>.instance.lType==LevelTag.LTYPE.fast) {
					SingletonObject<UIMangerForFast>.instance.hideOrShowButton(true);
				}
				else {
					SingletonObject<UIManager>.instance.hideOrShowButton(true);
				}
			break;
			case "pause_quit_button":
	            // The static isBack flag is set before loadLevel, so it is already in place when
	            // the scene change starts. Normal-mode exits set it true and fast-mode exits set
	            // it false.
	            DoodleGameUIManager.isBack = true;
	            loadLevel("MainUI");
			break;
			case "fast_pause_quit_button":
	            DoodleGameUIManager.isBack = false;
	            loadLevel("MainUI");
			break;
			case "fast result_main_back_btn":
	            DoodleGameUIManager.isBack = false;
	            loadLevel("MainUI");
			break;
			case "fast result_restart_btn":
				SingletonScript<FastAttribute>.Instance.restart();			
			break;
			case "pause_restart_button":
	            // A restart costs one energy. If costEnergy returns false, nothing else happens
	            // and the pause state stays open.
	            if(SingletonScript<DoodleGameUIManager>.Instance.costEnergy(1)) {
	                SingletonScript<DoodleGameUIManager>.Instance.Last();
					SingletonScript<SingletonAttribute>.Instance.reset();
					if(SingletonObject<LevelTag>.instance.lType==LevelTag.LTYPE.fast) {
						SingletonObject<UIMangerForFast>.instance.hideOrShowButton(true);
					}
					else {
						SingletonObject<UIManager>.instance.hideOrShowButton(true);
					}
				}
			break;
			case "saveme_button":
				// The revive price doubles with each use: exponent 0 costs 1 gem, 1 costs 2, and 3
				// costs 8. The exponent is raised only after a paid revive. The cost > 0 check
				// rejects results that truncate to 0, for example an exponent of -1 gives 0.5,
				// which becomes 0.
				int cost=(int)Math.Pow(2,SingletonScript<FastAttribute>.Instance.saveMeExponent);
				if(cost>0 && SingletonScript<DoodleGameUIManager>.Instance.costGem(cost,GameAttribute.costType.Relive)) {
					SingletonScript<DoodleGameUIManager>.Instance.Last();
					SingletonScript<FastAttribute>.Instance.reset();
					SingletonScript<FastAttribute>.Instance.saveMeExponent++;
					SingletonObject<UIMangerForFast>.instance.stopSaveMeClock();
					// The buttons are restored only when the level type is fast, even though the
					// revive itself has already run.
					if(SingletonObject<LevelTag>.instance.lType==LevelTag.LTYPE.fast) {
						SingletonObject<UIMangerForFast>.instance.hideOrShowButton(true);
	                }
	            }
			break;            
			case "level_boss_button":
	            // The page number from getRealPageCount is 1-based, so the boss index is page - 1.
	            // Because of the && order, energy is charged only after the unlock check passes.
	            // Page 2 loads "Boss2" with type 1.
	            if(SingletonObject<GameAttribute>.instance.bossLevels[LevelIDTool.getRealPageCount(LevelUI.levelPage)-1].isUnlock==1 && SingletonScript<DoodleGameUIManager>.Instance.costEnergy(1)) {        
	                loadLevelWithAction("Boss"+LevelIDTool.getRealPageCount(LevelUI.levelPage),1,LevelIDTool.getRealPageCount(LevelUI.levelPage));
				}
			break;
			case "fail_normal_restart_button":
	            if(SingletonScript<DoodleGameUIManager>.Instance.costEnergy(1)) {
                    SingletonScript<SingletonAttribute>.Instance.reset();
	                SingletonScript<DoodleGameUIManager>.Instance.Last();
					SingletonObject<UIManager>.instance.hideOrShowButton(true);
				}
			break;
			case "fail_continue_button":
				SingletonScript<LevelAttribute>.Instance.saveMe();
			break;
			case "fail_level_back_button":
	            DoodleGameUIManager.isBack = true;
	            loadLevel("MainUI");
			break;
			case "success_next_button":
	            // A non-boss level 2 finished while the tutorial step is 4 returns with isBack
	            // false. Every other success returns with isBack true.
	            if(SingletonObject<LevelTag>.instance.isBoss == false && SingletonObject<LevelTag>.instance.levelId == 2 && SingletonObject<GameAttribute>.instance.getInt(GameAttribute.DataType.tutorial)==4) {
	                DoodleGameUIManager.isBack = false;
	            }
	            else {
	                DoodleGameUIManager.isBack = true;
	            }
	            loadLevel("MainUI");
			break;
			case "main_upgrade_button":
			case "level_upgrade_btn":
	            SingletonScript<DoodleGameUIManager>.Instance.Next(DoodleGameUIManager.STATE_UPGRADE);
			break;
			case "back_button":
	            SingletonScript<DoodleGameUIManager>.Instance.Last();
			break;
			case "left_level_button":
				SingletonObject<UIManagerForMain>.instance.levelPageLast();
			break;
			case "right_level_button":
				SingletonObject<UIManagerForMain>.instance.levelPageNext();
			break;
			case "main_setting_icon":
	            SingletonScript<DoodleGameUIManager>.Instance.Next(DoodleGameUIManager.STATE_SETTING);
			break;
			case "setting_close_button":
	            SingletonScript<DoodleGameUIManager>.Instance.Last();
			break;
			case "setting_credits_button":
				SingletonObject<UIManagerForMain>.instance.pressCredits();
			break;
			case "main_shop_button":
			case "level_shop_btn":
	            SingletonScript<DoodleGameUIManager>.Instance.Next(DoodleGameUIManager.STATE_SHOP);
			break;
			case "main_dailyreward_button":
	            // When canShowDaily is false, the daily state is not opened and a toast is shown
	            // instead.
	            if(UIManagerForMain.canShowDaily) {
	                SingletonScript<DoodleGameUIManager>.Instance.Next(DoodleGameUIManager.STATE_DAILY);
	            }
	            else {
	                DoodlePlatform.showTotast("No Network!");
	            }
			break;
			case "daily_close_button":
	            SingletonScript<DoodleGameUIManager>.Instance.Last();
			break;
			case "energy_add_button":
				int energy2=SingletonObject<GameAttribute>.instance.getInt(GameAttribute.DataType.energy);
				int energySave2=SingletonObject<GameAttribute>.instance.energySave;
				// The energy purchase state opens only while stored energy is below energySave.
				if(energy2<energySave2) {
					SingletonScript<DoodleGameUIManager>.Instance.Next(DoodleGameUIManager.STATE_ENERGE);
				}
			break;
			case "energy_close":
				SingletonScript<DoodleGameUIManager>.Instance.Last();
			break;
			case "buy_energy_button":
				int energy4=SingletonObject<GameAttribute>.instance.getInt(GameAttribute.DataType.energy);
				int energySave4=SingletonObject<GameAttribute>.instance.energySave;
				if(energy4<energySave4) {
					// In the main scene the whole shortfall is bought at once. For example, energy
					// 2 with energySave 5 costs energyCost * 3 gems, adds 3 and refreshes the
					// display with 5. In other scenes only one unit is bought for energyCost.
					if(SingletonObject<LevelTag>.instance.lType==LevelTag.LTYPE.main) {
						if(SingletonScript<DoodleGameUIManager>.Instance.costGem(GameAttribute.energyCost*(energySave4-energy4),GameAttribute.costType.Energy)) {
		                    SingletonObject<GameAttribute>.instance.addEnergy(energySave4-energy4);
		                    SingletonScript<DoodleGameUIManager>.Instance.Last();
		                    SingletonObject<UIManagerForMain>.instance.refreshEnergy(energySave4,0);
		                }
					}
					else if(SingletonScript<DoodleGameUIManager>.Instance.costGem(GameAttribute.energyCost,GameAttribute.costType.Energy)) {
	                    SingletonObject<GameAttribute>.instance.addEnergy(1);
	                    SingletonScript<DoodleGameUIManager>.Instance.Last();
					}
	            }
			break;
			case "money1_add_button":
				SingletonScript<DoodleGameUIManager>.Instance.Next(DoodleGameUIManager.STATE_DIAMOND);
			break;
			case "Diamond_diamond_buy_close":
				SingletonScript<DoodleGameUIManager>.Instance.Last();
			break;
			case "money2_add_button":
				SingletonScript<DoodleGameUIManager>.Instance.Next(DoodleGameUIManager.STATE_COIN);
			break;
			case "coin_buy_close":
				SingletonScript<DoodleGameUIManager>.Instance.Last();
			break;
			case "main_specialoffer_button":
				SingletonScript<DoodleGameUIManager>.Instance.Next(DoodleGameUIManager.STATE_SPECIALOFFER);
			break;
			case "specialoffer_back_button":
				SingletonScript<DoodleGameUIManager>.Instance.Last();
			break;
			case  "specialoffer_buynow":
				SingletonObject<UIManagerForMain>.instance.buyLTO();
			break;
			case "game（normal)_item2_button":
	            // In tutorial levels the potion press goes to the tutorial flow and no potion is
	            // checked or used.
	            if(SingletonObject<LevelTag>.instance.isTutorial) {
	                TutorialManger.instance.pressPotionButton();
	            }
	            else {
					if(SingletonObject<GameAttribute>.instance.checkPotion(GameAttribute.PotionType.attack)) {
						Vector3 position=SingletonObject<UIManager>.instance.getAttackPotionPosition();
						Vector3 target=SingletonObject<UIManager>.instance.getAttackPosition();
						SingletonObject<UIActionManger>.instance.StartAttack2dAction(position,target);
	                }
	                else {
	                    SingletonObject<UIManager>.instance.notEnoughPotion(false);
	                }
	            }
			break;
			case "game（normal)_item1_button":
	            // At full hp the break leaves the switch early: no potion is used and no shortage
	            // message is shown.
	            if (SingletonScript<LevelAttribute>.Instance.hp == SingletonScript<LevelAttribute>.Instance.maxHp) {
	                break;
	            }
				if(SingletonObject<GameAttribute>.instance.checkPotion(GameAttribute.PotionType.health)) {
					Vector3 position=SingletonObject<UIManager>.instance.getHealthPotionPosition();
					Vector3 target=SingletonObject<UIManager>.instance.getHealthPosition();
					SingletonObject<UIActionManger>.instance.StartHealth2dAction(position,target);
				}
				else {
					SingletonObject<UIManager>.instance.notEnoughPotion(true);						
				}
			break;
			case "HP_buy_energy_button":
				GameAttribute.PotionType tpType;
				// isShowHpPotion picks which potion the shared purchase dialog buys. Either kind
				// costs a fixed 10 gems, charged under costType.Energy.
				if(PotionNotEnoughUI.isShowHpPotion) {
					tpType=GameAttribute.PotionType.health;
				}else {
					tpType=GameAttribute.PotionType.attack;
				}
				if(SingletonScript<DoodleGameUIManager>.Instance.costGem(10,GameAttribute.costType.Energy)) {
					SingletonObject<GameAttribute>.instance.addPotion(tpType,1);
					SingletonObject<UIManager>.instance.refreshPotion();
					SingletonObject<UIManager>.instance.closePotionShop();
				}
			break;
			case "HP_close":
				SingletonObject<UIManager>.instance.closePotionShop();
			break;
			case "shop_items_buy_button":
				SingletonObject<UIManagerForMain>.instance.showShopTag(UIManagerForMain.SHOP_TAG_TYPE.items);
			break;
			case "shop_skin_buy_button":
				SingletonObject<UIManagerForMain>.instance.showShopTag(UIManagerForMain.SHOP_TAG_TYPE.skin);
			break;
			case "shop_character_buy_button":
				SingletonObject<UIManagerForMain>.instance.showShopTag(UIManagerForMain.SHOP_TAG_TYPE.character);
			break;
			case "upgrade_character1":
				SingletonObject<UIManagerForMain>.instance.UpgradePressPlayer(1,false);
			break;
			case "upgrade_character2":
				SingletonObject<UIManagerForMain>.instance.UpgradePressPlayer(2,false);
			break;
			case "upgrade_character3":
				SingletonObject<UIManagerForMain>.instance.UpgradePressPlayer(3,false);
			break;
			case "upgrade_character2_button":
				SingletonObject<UIManagerForMain>.instance.UpgradePressPlayer(2,true);
			break;
			case "upgrade_character3_button":
				SingletonObject<UIManagerForMain>.instance.UpgradePressPlayer(3,true);
			break;
			case "upgrade_profile_button":
				SingletonObject<UIManagerForMain>.instance.showUpgradeTag(UpgradeUI.Upgrade_Tag.profile);
			break;
			case "upgrade_skin_button":
				SingletonObject<UIManagerForMain>.instance.showUpgradeTag(UpgradeUI.Upgrade_Tag.skin);
			break;
			case "upgrade_btn":
				// The upgrade UI step runs only after costCoin has taken levelUpCost() coins.
				if(SingletonScript<DoodleGameUIManager>.Instance.costCoin(SingletonObject<GameAttribute>.instance.levelUpCost(),GameAttribute.costType.Upgrade)) {
	                SingletonObject<UIManagerForMain>.instance.pressUpgradeButton();
	            }
			break;
			case "upgrade_character_bg1":
			case "main_playername":
				SingletonObject<UIManagerForMain>.instance.pressPlayUIButton();
			break;
			case "level_star_reward_button1":
			case "level_star_reward_button2":
			case "level_star_reward_button3":
				SingletonObject<UIManagerForMain>.instance.levelReward(uiEvent.name);
			break;
			case "setting_music_button":
				SingletonObject<UIManagerForMain>.instance.musicSwitch();
			break;
			case "setting_sound_button":
				SingletonObject<UIManagerForMain>.instance.soundSwitch();
			break;
			case "setting_notify_switch_button":
				SingletonObject<UIManagerForMain>.instance.notificationSwitch();
			break;
			case "tutorial_bg_gray":
				TutorialManger.instance.hitBg();
			break;
			case "tutorial_tip_gray":
				TutorialManger.instance.hideStep0();
			break;
			case "tutorial_attack":
				TutorialManger.instance.hideStep5();
			break;
			case "tutorial_attacks_potion_button":
				TutorialManger.instance.pressPotionButton();
			break;
			case "quit_more_game":
			case "main_moregames_button":
	            // With a default of 1, the more-games red mark counts as set until the first press
	            // stores 0. The mark display is refreshed on every press.
	            if(SingletonObject<GameAttribute>.instance.getInt(GameAttribute.DataType.moreGameRed,1)==1) {
	                SingletonObject<GameAttribute>.instance.setInt(GameAttribute.DataType.moreGameRed,0);
	            }
	            SingletonObject<UIManagerForMain>.instance.refreshMoreGameRed();
	            DoodlePlatform.MoreGames();
			break;
			case  "quit_yes":
				Application.Quit();
			break;
			case  "quit_no":
			case  "rate_quit":
				SingletonScript<DoodleGameUIManager>.Instance.Last();
			break;
			case  "rate_yes":
	            DoodlePlatform.Rate("com.example.game");
			break;
			case "shop_character_info_1":
			case "shop_character_info_2":
				SingletonObject<UIManagerForMain>.instance.pressCharacterInfo(uiEvent.name);
			break;
			case "level_boss_reward_claim":
				SingletonObject<UIManagerForMain>.instance.level_boss_reward_claim();
			break;
			case "fast_tutorial_bg":
				SingletonObject<UIMangerForFast>.instance.displayTutorial(false);
				SingletonScript<FastAttribute>.Instance.isPaused=false;
			break;
			case "level_lock_button":
				SingletonObject<UIManagerForMain>.instance.levelPageUnlock();
			break;
			case "main_fastmoney_bg ":
	            if(SysInfoManager.IsSysLevelVeryLow) {
	                DoodlePlatform.showTotast("Please use a better phone to play fast mode.");
	            }
			break;	
		}
		// This is a substring match, so any name containing "shop_skin_info" is passed whole to
		// pressSkinInfo.
		if(uiEvent.name.Contains("shop_skin_info")) {
				SingletonObject<UIManagerForMain>.instance.pressSkinInfo(uiEvent.name);
		}
		// The name must start with "buy" and end in a digit from 1 to 9. "buy_item3" matches, but
		// "buy_energy_button" and any name ending in 0 do not.
		if(System.Text.RegularExpressions.Regex.IsMatch(uiEvent.name,"^buy.*[1-9]$")) {
				SingletonObject<UIManagerForMain>.instance.ShopBuy(uiEvent.name);
		}		
		// The name must start with "upgrade_buy" and end in a nonzero digit. "upgrade_btn" is
		// therefore not caught here.
		if(System.Text.RegularExpressions.Regex.IsMatch(uiEvent.name,"^upgrade_buy.*[1-9]$")) {
				SingletonObject<UIManagerForMain>.instance.UpgradeBuy(uiEvent.name);
		}
		// The pattern is not anchored, and [1-9]* also allows zero digits. Only names that split
		// on "_" into exactly three parts, such as "level_level3_button", go on to the next step.
		if(System.Text.RegularExpressions.Regex.IsMatch(uiEvent.name,"level_level[1-9]*_button")) {
            string[] gat = Regex.Split(uiEvent.name, "_");
            if(gat.Length == 3) { 
                // Substring(5) removes the "level" prefix from the middle part and leaves the slot
                // number. Each page holds 5 slots, so "level_level3_button" on real page 2 gives 3
                // + (2 - 1) * 5 = 8.
                int page = int.Parse(gat[1].Substring(5));
                int i=page+(LevelIDTool.getRealPageCount(LevelUI.levelPage)-1)*5;
                // Levels 1 to 20 are selectable. A computed index outside that range loads
                // "level1" directly through loadLevel, with no unlock check and no energy cost.
                if(i >= 1 && i <= 20) {
                    // A level must be unlocked, or isDebug must be set, before one energy is
                    // charged. Energy is charged last so that locked levels cost nothing.
                    if(SingletonObject<GameAttribute>.instance.levels[i - 1].isUnlock == 1 || GameAttribute.isDebug) {
                        if(SingletonScript<DoodleGameUIManager>.Instance.costEnergy(1)) {        
                            loadLevelWithAction("level" + i,2,page);
                        }
                    }
                }
                else {
                    loadLevel("level1");
                }
            }
		}
		// Neither pattern is anchored, and [1-9]* matches zero digits, so any name containing
		// "Diamond_diamondbuy_" qualifies. The full name is passed to DiamondUI.buy.
		if(System.Text.RegularExpressions.Regex.IsMatch(uiEvent.name,"Diamond_diamondbuy_[1-9]*") ||
			System.Text.RegularExpressions.Regex.IsMatch(uiEvent.name,"Diamond_diamond[1-9]*_price_button")
		  ) {
				DiamondUI.buy(uiEvent.name);
		}
		// The coin packs use the same unanchored matching as the diamond packs, and the full name
		// is passed to GoldUI.buy.
		if(System.Text.RegularExpressions.Regex.IsMatch(uiEvent.name,"coin_coinbuy_[1-9]*") ||
			System.Text.RegularExpressions.Regex.IsMatch(uiEvent.name,"coin_coin[1-9]*_price_button")
		  ) {
				GoldUI.buy(uiEvent.name);
		}
		// Any name containing "daily_day" matches, with or without a following digit, and is
		// passed whole to pressDaily.
		if(System.Text.RegularExpressions.Regex.IsMatch(uiEvent.name,"daily_day[1-9]*") ) {
				SingletonObject<UIManagerForMain>.instance.pressDaily(uiEvent.name);
		}
		return true;
	}
	/// <summary>
	/// If a level is already loading, the method returns at once, so repeated taps cannot start a
	/// second load. Otherwise it stops all sounds and shows the loading start screen of the current
	/// level type; the loading type has no case, so nothing is shown for it. It then hides the
	/// feature view and ads, stores the target name, and loads the "Loading" scene asynchronously.
	/// The target name is stored before the load begins.
	/// </summary>
	public static void loadLevel(string levelName) {
		if(Application.isLoadingLevel) {
			return;
		}
		SingletonObject<SoundManager>.instance.stopAll();
		switch(SingletonObject<LevelTag>.instance.lType) {
			case LevelTag.LTYPE.fast:
				SingletonObject<UIMangerForFast>.instance.showLoadingStart();
				break;
			case LevelTag.LTYPE.main:
				SingletonObject<UIManagerForMain>.instance.showLoadingStart();
				break;
			case LevelTag.LTYPE.normal:
				SingletonObject<UIManager>.instance.showLoadingStart();
				break;
		}
		DoodlePlatform.HideFeatureview();
		DoodlePlatform.HideAds();
		LoadingManger.levelName=levelName;
		Application.LoadLevelAsync("Loading");
	}
	/// <summary>
	/// No scene load is started here. The method stores the target name, cancels touch on the main
	/// UI and starts the energy animation from energy_position toward the pressed button. Type 1
	/// means a boss, where count is the 1-based page. Otherwise count is the slot on the page.
	/// </summary>
	public static void loadLevelWithAction(string levelName,int type,int count) {
		LoadingManger.levelName=levelName;
		SingletonObject<UIManagerForMain>.instance.cancelTouch();
		SingletonObject<UIActionManger>.instance.StartEnergyAction(SingletonObject<UIManagerForMain>.instance.energy_position,SingletonObject<UIManagerForMain>.instance.getButtonPosition(type,count));
		if(type == 1) {
			// A boss's first entry turns firstIn from 0 to 1, saves the boss level list and logs a
			// first play. Later entries skip all three steps.
			LevelData ld=SingletonObject<GameAttribute>.instance.bossLevels[count-1];
            if(ld.firstIn == 0) {
				ld.firstIn=1;
				SingletonObject<GameAttribute>.instance.saveLevels(GameAttribute.DataType.bossLevels);
                Singleton<FlurryLogger>.Instance.Level_Play_First("boss"+count);
			}
		}
		else {
            // The index is read from the name: "level8".Substring(5) is "8", which gives index 7.
            // The same first-entry rule then updates and saves the normal level list.
            LevelData ld = SingletonObject<GameAttribute>.instance.levels[int.Parse(levelName.Substring(5)) - 1];
            if(ld.firstIn == 0) {
				ld.firstIn=1;
				SingletonObject<GameAttribute>.instance.saveLevels(GameAttribute.DataType.levels);
                Singleton<FlurryLogger>.Instance.Level_Play_First(levelName);
			}
		}

	}
	public static void loadFast() {
		// The first three fast runs, with a stored fastCount of 0, 1 and 2, always load Fast1 and
		// raise the count. After that, Random.Range with int bounds picks Fast1 to Fast7, because
		// its upper bound 8 is exclusive. A quick-play statistic is logged on every call.
		int fastCount=SingletonObject<GameAttribute>.instance.getInt(GameAttribute.DataType.fastCount,0);
		if(fastCount<3) {
			loadLevel("Fast1");
			SingletonObject<GameAttribute>.instance.setInt(GameAttribute.DataType.fastCount,fastCount+1);;
		}
		else {
			loadLevel("Fast"+UnityEngine.Random.Range(1,8));
		}    
        Singleton<FlurryLogger>.Instance.Quickplay_statistics();
	}
	#endregion
}
