/*
 * Sells coin packs for gems. buy turns a button name into a pack number n from 1 to 6 and charges
 * prices[n-1] through costGem. Only if that charge succeeds does it add counts[n-1] gold, play a
 * sound and animate 2n coins to the coin icon. inGold writes both tables into the six pack labels.
 */
using UnityEngine;
using System.Collections.Generic;
using Evtador.Data;
using jalriNor.Excel;
using jalriNor.Unity;
using System.Text.RegularExpressions;

public class GoldUI : BaseUI
{
    private static int[] prices = { 10,15,20,30,80,300 };
    private static int[] counts = { 1000, 2000, 3000, 5000, 20000, 100000 };
    
    public override void init()
    {
    }
	
	public static void buy(string button_name){
		string index = null;
		List<Shop> listShop = SingletonScript<Model>.Instance.getShops();
		if(Regex.IsMatch(button_name,"coin_coinbuy_[1-9]*"))
		{
			// coin_coinbuy_ is 13 characters, so coin_coinbuy_4 yields 4 and costs 30 gems for
			// 5000 gold; other names use the one character at position 9.
			index = button_name.Substring(13);
		}else{
			index = button_name.Substring(9,1);
		}
		
		int intIndex = int.Parse(index);
        if (SingletonScript<DoodleGameUIManager>.Instance.costGem(prices[intIndex - 1], GameAttribute.costType.Coins))
        {
            SingletonObject<GameAttribute>.instance.addGold(counts[int.Parse(index) - 1]);

            SingletonObject<SoundManager>.instance.PlayingSound("BuyCoin");
            GameObject coinbuy = GameObject.Find("UI Root/Camera/Anchor/coinpanel/coin_coinbuy_" + intIndex);
            GameObject coinobject = GameObject.Find("UI Root/Camera/Anchor/coinpanel/coin_icon/coin_money1_icon ");
            SingletonObject<UIActionManger>.instance.StartCoinAction(int.Parse(index) * 2, coinbuy.transform.position, coinobject.transform.position);
        }

	}
	
	public static void inGold(){
		List<Shop> listShop = SingletonScript<Model>.Instance.getShops();

		for(int i = 0; i<6; i++) {			
			GameObject.Find("UI Root/Camera/Anchor/coinpanel/coin_coinbuy_"+(i+1)+"/coin_coin"+(i+1)+"_buy_number_txt").GetComponent<UILabel>().text = "X"+counts[i];
			GameObject.Find("UI Root/Camera/Anchor/coinpanel/coin_coinbuy_"+(i+1)+"/coin_coin"+(i+1)+"_buy_price_txt").GetComponent<UILabel>().text = ""+prices[i];
		}

	}
	
}
