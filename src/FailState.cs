//普通关卡失败框：继续（复活）、重来、返回
public class FailState : BaseState
{
    public FailState() : base(DoodleGameUIManager.STATE_FAIL, "failpanel")
    {
    }

    protected override bool isPopup
    {
        get { return true; }
    }
}
