using UnityEngine;

/// <summary>
/// 小飞龙 在原位上方上下飞，主角要从它下面穿过或从上面跳过
/// </summary>
public class Dragon : Monster
{
    //飞起的高度
    public float flyHeight = 3f;

    private bool isFalling;

    public override void Update()
    {
        base.Update();
        if (!isActing) return;
        Vector3 target = isFalling ? position : position + Vector3.up * flyHeight;
        transform.position = Vector3.MoveTowards(transform.position, target, moveSpeed * Time.deltaTime);
        if (transform.position == target)
            isFalling = !isFalling;
    }

    public override void reset()
    {
        base.reset();
        isFalling = false;
    }
}
