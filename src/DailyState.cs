/*
 * Daily reward popup on dailypanel; entering asks the main-scene UI manager to fill it.
 */
using jalriNor.Unity;

//每日奖励框
public class DailyState : BaseState
{
    public DailyState() : base(DoodleGameUIManager.STATE_DAILY, "dailypanel")
    {
    }

    protected override bool isPopup
    {
        get { return true; }
    }

    protected override void enter()
    {
        SingletonObject<UIManagerForMain>.instance.inDaily();
    }
}
