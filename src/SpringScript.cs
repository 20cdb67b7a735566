/*
 * On hitPlayer, calls Controller.instance.fJump with multiple, which is 2 by default.
 */
using UnityEngine;

/// <summary>
/// 弹簧 主角按系数强制跳跃
/// </summary>
public class SpringScript : ItemBaseScript
{
    public float multiple = 2;

    protected override void hitPlayer(Collider other)
    {
        Controller.instance.fJump(multiple);
    }
}
