/*
 * Shows the not-enough-potion popup. init caches the icons and labels by path. inPotionNotEnoughUI
 * then reads the static isShowHpPotion flag to show either the HP or the attack icon, with
 * matching text.
 */
using UnityEngine;

public class PotionNotEnoughUI : BaseUI
{
    /// <summary>
    /// true picks the HP potion view, false the attack potion view.
    /// </summary>
    public static bool isShowHpPotion;

    private GameObject hp_icon;
    private GameObject attack_icon;
    private UILabel description_text;
    private UILabel gem_cost_text;

    public override void init()
    {
        hp_icon = GameObject.Find("UI Root/Camera/Anchor/HPpanel/HP_hp_icon");
        attack_icon = GameObject.Find("UI Root/Camera/Anchor/HPpanel/HP_attack _icon");
        description_text = GameObject.Find("UI Root/Camera/Anchor/HPpanel/HP_main/HP_buy_energy_txt").GetComponent<UILabel>();
        gem_cost_text = GameObject.Find("UI Root/Camera/Anchor/HPpanel/HP_buybtn/HP_energy_diamond_count_txt").GetComponent<UILabel>();
    }

    public void inPotionNotEnoughUI()
    {
        hp_icon.SetActiveRecursively(isShowHpPotion);
        attack_icon.SetActiveRecursively(!isShowHpPotion);
        description_text.text = isShowHpPotion ? "You don't have enough HP potion.Would you like to get more?" : "You don't have enough attack potion.Would you like to get more?";
    }
}
