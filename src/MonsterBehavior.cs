/// <summary>
/// 怪物的行为 由Monster每帧调用Update
/// </summary>
public abstract class MonsterBehavior
{
    //虚弱中，能被主角打中
    public bool canBeHit;

    public abstract void Update();
}
