/*
 * Carries the player along while the object moves. During a move, each LateUpdate casts a short
 * ray below the player to look for this object. If the ray finds it, the player is shifted by the
 * velocity and Controller is given the platform velocity.
 */
using UnityEngine;

/// <summary>
/// 移动的道具 移动时带着站在上面的主角一起移动
/// </summary>
public class MoveItemScript : MonoBehaviour
{
    private Vector3 velocity;
    private bool isMoving;
    private bool hasPlayer;
    private RaycastHit hit;

    public void moveStart(Vector3 velocity)
    {
        this.velocity = velocity;
        isMoving = true;
    }

    public void moveEnd()
    {
        isMoving = false;
        velocity = Vector3.zero;
        playerOut();
    }

    public void LateUpdate()
    {
        if (!isMoving || Controller.instance == null)
        {
            return;
        }
        Transform player = Controller.instance.transform;
        // The ray is 2 units long and accepts a hit on any descendant of this object.
        if (Physics.Raycast(player.position, Vector3.down, out hit, 2f) && hit.transform.IsChildOf(transform))
        {
            hasPlayer = true;
            Controller.instance.isInPlatformMove = true;
            Controller.instance.platformVelocity = velocity;
            player.position += velocity * Time.deltaTime;
        }
        else
        {
            playerOut();
        }
    }

    private void playerOut()
    {
        // hasPlayer limits the Controller reset to a player this object was actually carrying.
        if (hasPlayer)
        {
            hasPlayer = false;
            Controller.instance.isInPlatformMove = false;
            Controller.instance.platformVelocity = Vector3.zero;
        }
    }
}
