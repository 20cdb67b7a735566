//钻石商店
public class DiamondState : BaseState
{
    /// <summary>
    /// Diamond shop popup on diamondpanel; entering refreshes it through DiamondUI.inDiamond.
    /// </summary>
    public DiamondState() : base(DoodleGameUIManager.STATE_DIAMOND, "diamondpanel")
    {
    }

    protected override bool isPopup
    {
        get { return true; }
    }

    protected override void enter()
    {
        DiamondUI.inDiamond();
    }
}
