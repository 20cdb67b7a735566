/*
 * Touch button whose state steps from down to press and from up to none in LateUpdate, so other
 * scripts see down and up for exactly one frame each.
 */
using UnityEngine;

/// <summary>
/// 触摸按钮 按下和抬起的状态只保持一帧
/// </summary>
public class Button : ZTouchBase
{
    public enum buttonState
    {
        down,
        press,
        up,
        none
    }

    public buttonState bState = buttonState.none;

    void OnPress(bool pressed)
    {
        // Records only the edge: true becomes down and false becomes up.
        bState = pressed ? buttonState.down : buttonState.up;
    }

    public void LateUpdate()
    {
        if (bState == buttonState.down)
        {
            bState = buttonState.press;
        }
        else if (bState == buttonState.up)
        {
            bState = buttonState.none;
        }
    }

    public override void SetActiveRecursively(bool isActive)
    {
        // Clearing the state on activation or deactivation keeps a stale press from carrying over.
        bState = buttonState.none;
        base.SetActiveRecursively(isActive);
    }
}
