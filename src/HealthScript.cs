/*
 * When collected, starts the UI animation from the item's screen position to the health bar.
 */
using jalriNor.Unity;

/// <summary>
/// 生命道具 飞到血条后回血
/// </summary>
public class HealthScript : CollectItemScript
{
    protected override void collect()
    {
        SingletonObject<UIActionManger>.instance.StartHealthAction(getUIPosition(), SingletonObject<UIManager>.instance.getHealthPosition());
    }
}
