/*
 * Follow camera placed each LateUpdate on a sphere around the player controller: currentForward
 * sets the horizontal direction, currentAngle the elevation and currentDistance the radius. The
 * starting view is stored in Awake so saveMe can restore it. cameraChange, registered for the
 * cameraChange message, replaces the view. stopFollow freezes the position and aims at a fixed
 * point until startFollow or saveMe.
 */
using UnityEngine;
using Evtador.Event;

/// <summary>
/// 摄像机跟随主角
/// forward 摄像机水平朝向，angle 俯角，distance 与主角的距离
/// </summary>
public class CameraLookAt : MonoBehaviour
{
    public static CameraLookAt instance;

    public Vector2 currentForward = new Vector2(0, 1);
    public float currentDistance = 34;
    public float currentAngle = 35;

    private Vector2 startForward;
    private float startDistance;
    private float startAngle;

    private bool isFollow = true;
    private Vector3 lookPoint;

    public void Awake()
    {
        instance = this;
        startForward = currentForward;
        startDistance = currentDistance;
        startAngle = currentAngle;
        MessageManager<MessageType>.registerMessage(MessageType.cameraChange, cameraChange);
    }

    public void LateUpdate()
    {
        if (Controller.instance == null)
        {
            return;
        }
        if (isFollow)
        {
            lookPoint = Controller.instance.transform.position;
            float rad = currentAngle * Mathf.Deg2Rad;
            Vector3 forward = new Vector3(currentForward.x, 0, currentForward.y).normalized;
            // The camera sits behind the player along forward and raised by the angle: distance 34
            // at angle 30 gives about 29.4 back and 17 up.
            transform.position = lookPoint - forward * currentDistance * Mathf.Cos(rad) + Vector3.up * currentDistance * Mathf.Sin(rad);
        }
        // LookAt also runs while not following, so the camera keeps aiming at the stored point.
        transform.LookAt(lookPoint);
    }

    //传送后改变朝向
    public void cameraChange(params object[] values)
    {
        // The payload is positional: index 1 is forward, 3 is angle and 4 is distance. The casts
        // need exactly a Vector2 and floats.
        currentForward = (Vector2)values[1];
        currentAngle = (float)values[3];
        currentDistance = (float)values[4];
    }

    /// <summary>
    /// 复活，恢复初始视角
    /// </summary>
    public void saveMe()
    {
        saveMe(startForward, startDistance, startAngle);
    }

    /// <summary>
    /// 复活到存储点的视角
    /// </summary>
    public void saveMe(Vector2 forward, float distance, float angle)
    {
        currentForward = forward;
        currentDistance = distance;
        currentAngle = angle;
        isFollow = true;
        // Also turns the player toward the restored forward.
        Controller.instance.setExpectedForward(forward, true);
    }

    /// <summary>
    /// 停止跟随，看向point
    /// </summary>
    public void stopFollow(Vector3 point)
    {
        isFollow = false;
        lookPoint = point;
    }

    public void startFollow()
    {
        isFollow = true;
    }
}
