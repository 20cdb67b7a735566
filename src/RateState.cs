//评分框
public class RateState : BaseState
{
    /// <summary>
    /// Registers the rate panel under STATE_RATE and overrides neither enter nor leave.
    /// </summary>
    public RateState() : base(DoodleGameUIManager.STATE_RATE, "ratepanel")
    {
    }

    protected override bool isPopup
    {
        get { return true; }
    }
}
