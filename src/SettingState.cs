/*
 * A settings popup state. Each entry calls the main UI manager's inSetting, and leaving undoes
 * nothing.
 */
using jalriNor.Unity;

//设置框
public class SettingState : BaseState
{
    public SettingState() : base(DoodleGameUIManager.STATE_SETTING, "settingpanel")
    {
    }

    protected override bool isPopup
    {
        get { return true; }
    }

    protected override void enter()
    {
        SingletonObject<UIManagerForMain>.instance.inSetting();
    }
}
