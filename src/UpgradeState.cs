/*
 * An upgrade page state. Entering calls the main UI manager's inUpgrade, and leaving calls
 * outUpgrade.
 */
using jalriNor.Unity;

//升级页
public class UpgradeState : BaseState
{
    public UpgradeState() : base(DoodleGameUIManager.STATE_UPGRADE, "upgradepanel")
    {
    }

    protected override void enter()
    {
        SingletonObject<UIManagerForMain>.instance.inUpgrade();
    }

    protected override void leave()
    {
        SingletonObject<UIManagerForMain>.instance.outUpgrade();
    }
}
