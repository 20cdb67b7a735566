/*
 * Pause popup state. On entering a fast-type level, it tells the fast UI manager to pause. In
 * debug builds, it shows the jump-tuning panel and listens for its buttons until the state is
 * left.
 */
using jalriNor.Unity;
using jalriNor.UI;

//暂停框，调试版里带跳跃参数面板
public class PauseState : BaseState
{
    public PauseState() : base(DoodleGameUIManager.STATE_PAUSE, "pausepanel")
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
            SingletonObject<UIMangerForFast>.instance.inPause();
        }

        if (GameAttribute.isDebug)
        {
            JumpValueUI1.show();
            // Removing before adding keeps a single subscription, even if the state is entered
            // again without leave in between.
            SingletonScript<UIActionHandler>.Instance.onHandleAction -= onJumpValueAction;
            SingletonScript<UIActionHandler>.Instance.onHandleAction += onJumpValueAction;
        }
        else
        {
            JumpValueUI1.close();
        }
    }

    protected override void leave()
    {
        if (GameAttribute.isDebug)
        {
            SingletonScript<UIActionHandler>.Instance.onHandleAction -= onJumpValueAction;
        }
    }

    //跳跃参数面板的按钮：up_gravity_add(10)、down_gravity_minus(10)、jump_add(10)、default1~5 ...
    private bool onJumpValueAction(UIAction uiAction, string actionValue, UIEvent uiEvent)
    {
        string name = uiEvent.name;
        // Buttons are matched by name prefix, then by add or minus anywhere in the name.
        if (name.StartsWith("default"))
        {
            JumpValueUI1.defaultValue(name);
        }
        else if (name.StartsWith("up_gravity_"))
        {
            if (name.Contains("add")) JumpValueUI1.upGravityAdd(name);
            else if (name.Contains("minus")) JumpValueUI1.upGravityMinus(name);
        }
        else if (name.StartsWith("down_gravity_"))
        {
            if (name.Contains("add")) JumpValueUI1.downGravityAdd(name);
            else if (name.Contains("minus")) JumpValueUI1.downGravityMinus(name);
        }
        else if (name.StartsWith("jump_"))
        {
            if (name.Contains("add")) JumpValueUI1.jumpAdd(name);
            else if (name.Contains("minus")) JumpValueUI1.jumpMinus(name);
        }
        else
        {
            // Names with none of these prefixes return false; a matching prefix returns true even
            // when neither add nor minus is present.
            return false;
        }
        return true;
    }
}
