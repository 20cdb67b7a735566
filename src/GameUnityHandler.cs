/*
 * Grants the reward for a completed purchase by its id and, when the matching shop panel is on
 * screen, plays fly-to-counter animations and sounds. Ids outside 0 to 6 do nothing. Every reward
 * goes through the GameAttribute singleton, and the UI steps look panels up by fixed scene paths.
 */
using UnityEngine;
using System.Collections.Generic;
using jalriNor.Excel;
using jalriNor.Unity;

//支付成功后发放购买的东西：0~5 钻石礼包，6 限时礼包
public class GameUnityHandler : MonoBehaviour
{
    public void OnPurchaseSuccess(int id)
    {
        if (id >= 0 && id < 6)
        {
            // Ids 0 to 5 map to num 1 to 6 and shop rows 16 to 21; for example, id 2 gives num 3,
            // shops[18].count gems and, on screen, six flying gem icons from the third buy button.
            int num = id + 1;
            List<Shop> shops = SingletonScript<Model>.Instance.getShops();
            SingletonObject<GameAttribute>.instance.addGem(shops[15 + num].count);

            if (!SysInfoManager.IsSysLevelVeryLow && SingletonScript<DoodleGameUIManager>.Instance.CurrentState is DiamondState)
            {
                GameObject gem = GameObject.Find("UI Root/Camera/Anchor/diamondpanel/Diamond_diamondbuy_" + num);
                GameObject gemIcon = GameObject.Find("UI Root/Camera/Anchor/diamondpanel/Diamond_icon/Diamond_money2_icon ");
                SingletonObject<UIActionManger>.instance.StartGemAction(num * 2, gem.transform.position, gemIcon.transform.position);
                SingletonObject<SoundManager>.instance.PlayingSound("BuyGem");
            }
        }
        else if (id == 6)
        {
            SingletonObject<GameAttribute>.instance.addGem(130);
            SingletonObject<GameAttribute>.instance.addGold(2000);

            // Index 1 is the second character in the list; saveCharacter persists the ownership
            // change before the offer flag is cleared.
            Evtador.Data.CharacterData c2 = SingletonObject<GameAttribute>.instance.characters[1];
            c2.isOwned = 1;
            SingletonObject<GameAttribute>.instance.saveCharacter();
            SingletonObject<GameAttribute>.instance.setInt(GameAttribute.DataType.isShowLTO, 0);

            // The coin and gem animations run only in main-type levels while the special offer
            // state is current.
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
        }
    }
}
