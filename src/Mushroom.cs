using UnityEngine;

/// <summary>
/// 蘑菇怪 在原位和巡逻点之间来回走
/// </summary>
public class Mushroom : Monster
{
    //巡逻点，相对原位
    public Vector3 patrol = new Vector3(0, 0, 4);

    private bool isReturning;

    public override void Update()
    {
        base.Update();
        if (!isActing) return;
        Vector3 target = isReturning ? position : position + patrol;
        walkTo(target);
        if (transform.position == target)
            isReturning = !isReturning;
    }

    public override void reset()
    {
        base.reset();
        isReturning = false;
    }
}
