/*
 * A quit popup state. Entering it first requests an ad, then tells the main UI manager whether a
 * full-screen ad is showing at that moment.
 */
using jalriNor.Unity;

//退出框，全屏广告显示时按钮移开，广告关闭后移回
public class QuitState : BaseState
{
    public QuitState() : base(DoodleGameUIManager.STATE_QUIT, "quitpanel")
    {
    }

    protected override bool isPopup
    {
        get { return true; }
    }

    protected override void enter()
    {
        GameAttribute.showAd();
        SingletonObject<UIManagerForMain>.instance.quit_state(DoodlePlatform.IsFullScreenShowing());
    }
}
