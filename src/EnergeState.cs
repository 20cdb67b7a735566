/*
 * Energy purchase popup on energypanel.
 */
using jalriNor.Unity;

//体力购买框
public class EnergeState : BaseState
{
    public EnergeState() : base(DoodleGameUIManager.STATE_ENERGE, "energypanel")
    {
    }

    protected override bool isPopup
    {
        get { return true; }
    }

    //主界面补满体力，关卡里买一点
    protected override void enter()
    {
        // The panel is filled on entry only when the level type is main; elsewhere enter adds
        // nothing.
        if (SingletonObject<LevelTag>.instance.lType == LevelTag.LTYPE.main)
        {
            SingletonObject<UIManagerForMain>.instance.inEnergyBuy();
        }
    }
}
