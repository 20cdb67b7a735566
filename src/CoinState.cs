//金币商店
public class CoinState : BaseState
{
    /// <summary>
    /// Coin shop page on coinpanel; as a popup it leaves the page below visible.
    /// </summary>
    public CoinState() : base(DoodleGameUIManager.STATE_COIN, "coinpanel")
    {
    }

    protected override bool isPopup
    {
        get { return true; }
    }

    protected override void enter()
    {
        GoldUI.inGold();
    }
}
