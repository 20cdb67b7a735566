/*
 * A shop page state that keeps BaseState's isPopup default. Entering calls the main UI manager's
 * inShop, and leaving calls outUIWhoHasPlayerUI.
 */
using jalriNor.Unity;

//商店页
public class ShopState : BaseState
{
    public ShopState() : base(DoodleGameUIManager.STATE_SHOP, "shoppanel")
    {
    }

    protected override void enter()
    {
        SingletonObject<UIManagerForMain>.instance.inShop();
    }

    protected override void leave()
    {
        SingletonObject<UIManagerForMain>.instance.outUIWhoHasPlayerUI();
    }
}
