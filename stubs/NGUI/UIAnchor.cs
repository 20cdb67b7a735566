// Stand-in for NGUI's UIAnchor: places its transform at a side of the screen of the camera above
// it (or of its container widget) moved by relativeOffset times that area's size; with
// runOnlyOnce it does so once and then disables itself, as NGUI does.
using UnityEngine;

public class UIAnchor : MonoBehaviour
{
    public enum Side
    {
        BottomLeft,
        Left,
        TopLeft,
        Top,
        TopRight,
        Right,
        BottomRight,
        Bottom,
        Center
    }

    public GameObject container;
    public Side side = Side.Center;
    public bool runOnlyOnce = true;
    public Vector2 relativeOffset = Vector2.zero;

    void Update()
    {
        Vector3 min, max;
        // The camera is the nearest one on this object or an ancestor, where NGUI's UIAnchor uses
        // its uiCamera field or the camera that draws this object's layer.
        Camera cam = FindCamera();
        if (container != null)
        {
            UIWidget widget = container.GetComponent<UIWidget>();
            Vector3 centre = container.transform.position;
            // The widget is taken to be centred on its transform, whatever its pivot.
            Vector3 half = widget == null ? Vector3.zero : Vector3.Scale(new Vector3(widget.width, widget.height, 0f), container.transform.lossyScale) * 0.5f;
            min = centre - half;
            max = centre + half;
        }
        else if (cam != null)
        {
            min = cam.ScreenToWorldPoint(Vector3.zero);
            max = cam.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height, 0f));
        }
        else
        {
            if (runOnlyOnce)
                enabled = false;
            return;
        }

        Vector3 v = (min + max) * 0.5f;
        if (side == Side.BottomLeft || side == Side.Left || side == Side.TopLeft)
            v.x = min.x;
        else if (side == Side.BottomRight || side == Side.Right || side == Side.TopRight)
            v.x = max.x;
        if (side == Side.BottomLeft || side == Side.Bottom || side == Side.BottomRight)
            v.y = min.y;
        else if (side == Side.TopLeft || side == Side.Top || side == Side.TopRight)
            v.y = max.y;
        v.x += relativeOffset.x * (max.x - min.x);
        v.y += relativeOffset.y * (max.y - min.y);
        v.z = transform.position.z;
        transform.position = v;

        if (runOnlyOnce)
            enabled = false;
    }

    private Camera FindCamera()
    {
        for (Transform t = transform; t != null; t = t.parent)
        {
            Camera c = t.GetComponent<Camera>();
            if (c != null)
                return c;
        }
        return null;
    }
}
