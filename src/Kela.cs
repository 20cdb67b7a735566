using UnityEngine;

/// <summary>
/// 可拉怪 守在原位，主角走近时追过去，走远后回到原位
/// </summary>
public class Kela : Monster
{
    //发现主角的距离，从原位算起
    public float sightRange = 8f;

    public override void Update()
    {
        base.Update();
        if (!isActing) return;
        Vector3 target = player.transform.position;
        target.y = position.y;
        if (Vector3.Distance(target, position) > sightRange)
            target = position;
        walkTo(target);
    }
}
