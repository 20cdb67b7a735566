using jalriNor.Unity;

//快速模式复活框
public class SavemeState : BaseState
{
    public SavemeState() : base(DoodleGameUIManager.STATE_SAVEME, "savemepanel")
    {
    }

    protected override bool isPopup
    {
        get { return true; }
    }

    protected override void enter()
    {
        SingletonObject<UIMangerForFast>.instance.inSaveme();
    }
}
