//药水不够时的购买框
public class PotionState : BaseState
{
    private PotionNotEnoughUI potionUI = new PotionNotEnoughUI();

    public PotionState() : base(DoodleGameUIManager.STATE_POTION, "HPpanel")
    {
    }

    protected override bool isPopup
    {
        get { return true; }
    }

    protected override void findUI()
    {
        potionUI.init();
    }

    protected override void enter()
    {
        potionUI.inPotionNotEnoughUI();
    }
}
