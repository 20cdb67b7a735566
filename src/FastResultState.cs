//快速模式结算
public class FastResultState : BaseState
{
    /// <summary>
    /// Ties the fast-mode result state id to the panel named "fast resultpanel".
    /// </summary>
    public FastResultState() : base(DoodleGameUIManager.STATE_FAST_RESULT, "fast resultpanel")
    {
    }

    protected override bool isPopup
    {
        get { return true; }
    }
}
