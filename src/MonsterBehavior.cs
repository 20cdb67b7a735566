/*
 * Base for per-frame monster logic driven by Monster; moveTo steps toward a target at the
 * monster's moveSpeed while ignoring the target's height.
 */
using UnityEngine;

/// <summary>
/// 怪物的行为 由Monster每帧调用Update
/// </summary>
public abstract class MonsterBehavior
{
    //虚弱中，能被主角打中
    public bool canBeHit;

    public abstract void Update();

    //在原高度上朝目标走
    protected static void moveTo(Monster monster, Vector3 target)
    {
        target.y = monster.transform.position.y;
        monster.transform.position = Vector3.MoveTowards(monster.transform.position, target, monster.moveSpeed * Time.deltaTime);
    }
}
