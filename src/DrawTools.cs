/*
 * Static helpers: a Gizmos polyline and a signed 2D angle.
 */
using UnityEngine;

public class DrawTools
{
    /// <summary>
    /// 画出路径 nodes为相对offset的节点
    /// </summary>
    public static void drawLine(Vector3[] nodes, Vector3 offset, Color color)
    {
        Gizmos.color = color;
        // Draws Length-1 segments, so zero or one node draws nothing; Gizmos calls must come from
        // a gizmo drawing callback.
        for (int i = 0; i < nodes.Length - 1; i++)
        {
            Gizmos.DrawLine(nodes[i] + offset, nodes[i + 1] + offset);
        }
    }

    /// <summary>
    /// from到to的角度 顺时针为正
    /// </summary>
    public static float VectorAngle(Vector2 from, Vector2 to)
    {
        float angle = Mathf.Atan2(to.y, to.x) - Mathf.Atan2(from.y, from.x);
        // Negating makes the counterclockwise atan2 difference clockwise-positive, then the result
        // is wrapped into (-180, 180]. From (1,0) to (0,1) gives -90, and the reverse gives 90.
        angle = -angle * Mathf.Rad2Deg;
        if (angle > 180)
        {
            angle -= 360;
        }
        else if (angle <= -180)
        {
            angle += 360;
        }
        return angle;
    }
}
