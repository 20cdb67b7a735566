/*
 * Level-select UI state: on entering, it switches the main UI to the level page and enables touch
 * input.
 */
using jalriNor.Unity;

//关卡选择页
public class LevelState : BaseState
{
    public LevelState() : base(DoodleGameUIManager.STATE_LEVEL, "levelpanel")
    {
    }

    protected override void enter()
    {
        SingletonObject<UIManagerForMain>.instance.inLevelPage();
        SingletonObject<UIManagerForMain>.instance.openTouch();
    }
}
