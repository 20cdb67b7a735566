/*
 * A limited-offer popup state. Entering calls the main UI manager's inLTO, and leaving calls
 * outLTO and then outUIWhoHasPlayerUI, in that order.
 */
using jalriNor.Unity;

//限时礼包
public class SpecialofferState : BaseState
{
    public SpecialofferState() : base(DoodleGameUIManager.STATE_SPECIALOFFER, "specialofferpanel")
    {
    }

    protected override bool isPopup
    {
        get { return true; }
    }

    protected override void enter()
    {
        SingletonObject<UIManagerForMain>.instance.inLTO();
    }

    protected override void leave()
    {
        SingletonObject<UIManagerForMain>.instance.outLTO();
        SingletonObject<UIManagerForMain>.instance.outUIWhoHasPlayerUI();
    }
}
