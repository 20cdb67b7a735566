/*
 * Main-menu UI state: on entering, it shows the main screen through UIManagerForMain and enables
 * touch input.
 */
using jalriNor.Unity;

//主界面
public class MainState : BaseState
{
    public MainState() : base(DoodleGameUIManager.STATE_MAIN, "mainpanel")
    {
    }

    protected override void enter()
    {
        SingletonObject<UIManagerForMain>.instance.inMain();
        SingletonObject<UIManagerForMain>.instance.openTouch();
    }
}
