/*
 * Pickup base class that subscribes to both the level and fast reset events in init and
 * unsubscribes in OnDestroy. Touching the player runs collect once and hides the item, and a reset
 * shows it again.
 */
using UnityEngine;

/// <summary>
/// 拾取的道具 碰到主角时拾取并隐藏，重置时出现
/// </summary>
public abstract class CollectItemScript : ItemBaseScript
{
    private bool isCollected;

    protected override void init()
    {
        LevelAttribute.on_reset += reset;
        FastReset.on_reset += reset;
    }

    public void OnDestroy()
    {
        LevelAttribute.on_reset -= reset;
        FastReset.on_reset -= reset;
    }

    protected override void hitPlayer(Collider other)
    {
        // The flag lets collect run only once until the next reset.
        if (isCollected) return;
        isCollected = true;
        collect();
        gameObject.SetActiveRecursively(false);
    }

    //拾取的效果
    protected abstract void collect();

    //道具在界面摄像机中的位置
    protected Vector3 getUIPosition()
    {
        // Projects the world position to the screen with the main camera, then back into the UI
        // camera's world at depth 0.
        Vector3 point = Camera.main.WorldToScreenPoint(transform.position);
        point.z = 0;
        return GameObject.Find("UI Root/Camera").GetComponent<Camera>().ScreenToWorldPoint(point);
    }

    public void reset()
    {
        // Only collected items are reactivated, so a reset leaves items never picked up as they
        // are.
        if (isCollected)
        {
            isCollected = false;
            gameObject.SetActiveRecursively(true);
        }
    }
}
