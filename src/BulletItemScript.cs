/*
 * Pickup that sends count bullets through the SingletonAttribute addBullet state change when
 * collected.
 */
using Evtador.Event;
using jalriNor.Unity;

/// <summary>
/// 子弹道具 增加子弹
/// </summary>
public class BulletItemScript : CollectItemScript
{
    public int count = 1;

    protected override void collect()
    {
        SingletonScript<SingletonAttribute>.Instance.stateChange(eventType.addBullet, count);
    }
}
