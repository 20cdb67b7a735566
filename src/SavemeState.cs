/*
 * A revive popup state. Its panel name is chosen from LevelTag's level type once, at construction,
 * while enter reads the type again, so the two agree only if lType is unchanged. Only fast levels
 * get the extra inSaveme setup.
 */
using jalriNor.Unity;

//复活框：快速模式是savemepanel，普通关卡是失败框failpanel（继续、重来、返回）
public class SavemeState : BaseState
{
    public SavemeState() : base(DoodleGameUIManager.STATE_SAVEME, SingletonObject<LevelTag>.instance.lType == LevelTag.LTYPE.fast ? "savemepanel" : "failpanel")
    {
    }

    protected override bool isPopup
    {
        get { return true; }
    }

    protected override void enter()
    {
        if (SingletonObject<LevelTag>.instance.lType == LevelTag.LTYPE.fast)
        {
            SingletonObject<UIMangerForFast>.instance.inSaveme();
        }
    }
}
