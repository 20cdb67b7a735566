/*
 * An item whose awake sets its type to transform. On hitPlayer it sends a hitPlayer message
 * carrying that type and forward, which defaults to (0, 1).
 */
using UnityEngine;
using Evtador.Event;

/// <summary>
/// 转向道具 摇杆转到新的方向
/// </summary>
public class TransformScript : ItemBaseScript
{
    public Vector2 forward = new Vector2(0, 1);

    public override void awake()
    {
        type = ItemType.transform;
    }

    protected override void hitPlayer(Collider other)
    {
        MessageManager<MessageType>.sendMessage(MessageType.hitPlayer, type, forward);
    }
}
