// Stand-in for NGUI's UICamera: the UI camera's event system. There is no screen input here, so
// the host or a test touches an object through Press, Drag, Release or Click; the touched
// object gets NGUI's messages (OnPress(bool), OnDrag(Vector2), OnClick) while useTouch is on,
// with current, currentCamera, currentTouch and currentTouchID set for the time of the message.
// NGUI finds the touched object by its collider: an object whose collider is disabled takes no touch.
using System.Collections.Generic;
using UnityEngine;

public class UICamera : MonoBehaviour
{
    public class MouseOrTouch
    {
        public Vector2 pos;
        public Vector2 delta;
        public GameObject pressed;
        internal bool dragged;
    }

    public static UICamera current;
    public static Camera currentCamera;
    public static MouseOrTouch currentTouch;
    public static int currentTouchID = -1;

    public bool useTouch = true;

    private readonly Dictionary<int, MouseOrTouch> touches = new Dictionary<int, MouseOrTouch>();

    public Camera cachedCamera
    {
        get { return GetComponent<Camera>(); }
    }

    // A finger (touchID) goes down on target at the screen point pos.
    public void Press(GameObject target, Vector2 pos, int touchID = 0)
    {
        if (!enabled || !useTouch || (target != null && target.collider != null && !target.collider.enabled))
            return;
        MouseOrTouch touch = new MouseOrTouch { pos = pos, pressed = target };
        touches[touchID] = touch;
        Notify(touch, touchID, "OnPress", true);
    }

    // The finger moves to pos; the object it pressed is dragged.
    public void Drag(Vector2 pos, int touchID = 0)
    {
        MouseOrTouch touch;
        if (!enabled || !useTouch || !touches.TryGetValue(touchID, out touch))
            return;
        touch.delta = pos - touch.pos;
        touch.pos = pos;
        // Any Drag call, even with no movement, stops the release from clicking, while NGUI still
        // sends OnClick when the touch moved less than its click threshold.
        touch.dragged = true;
        Notify(touch, touchID, "OnDrag", touch.delta);
    }

    // The finger goes up: a press that was not dragged is a click.
    public void Release(int touchID = 0)
    {
        MouseOrTouch touch;
        if (!enabled || !useTouch || !touches.TryGetValue(touchID, out touch))
            return;
        touches.Remove(touchID);
        touch.delta = Vector2.zero;
        Notify(touch, touchID, "OnPress", false);
        if (!touch.dragged)
            Notify(touch, touchID, "OnClick", null);
    }

    // A tap on target, where the camera sees it.
    public void Click(GameObject target, int touchID = 0)
    {
        Camera cam = cachedCamera;
        Press(target, cam == null ? Vector2.zero : (Vector2)cam.WorldToScreenPoint(target.transform.position), touchID);
        Release(touchID);
    }

    private void Notify(MouseOrTouch touch, int touchID, string message, object value)
    {
        if (touch.pressed == null || !touch.pressed.activeInHierarchy)
            return;
        current = this;
        currentCamera = cachedCamera;
        currentTouch = touch;
        currentTouchID = touchID;
        touch.pressed.SendMessage(message, value, SendMessageOptions.DontRequireReceiver);
        current = null;
        currentCamera = null;
        currentTouch = null;
        currentTouchID = -1;
    }
}
